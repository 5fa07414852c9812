/*
 * Small nested enums give numbered choices for language, background fill, orientation, period and
 * yes/no values. Logical also maps its items to and from French display text, and FromString
 * inverts ToString by comparing its input with ToString's own output.
 */
using System;

namespace CommonType
{
    public class ListForm
    {
        public enum Type { English = 1, French = 2, German = 3 };
    }
    
    /// <summary>
    /// Liste des langues affichable sur l'interface
    /// </summary>
    public class Language
    {
        public enum Item { English = 1, French = 2, German = 3 };
    }

    public class BackGroudFillStyle
    {
        public enum Item { Solid = 1, Gradient = 2, Glass = 3 }; 
    }
    public class Orientation
    {
        public enum Item { None = 0, Vertical = 1, Horizontal = 2 }; 
    }
    public class Period
    {
        public enum Item { None = 0, Dayly = 1, Monthly = 2, Quarterly = 3, BiYearly = 4, Yearly = 5 }; 
    }

    public class Logical
    {
        public enum Item { None = 0, Yes = 1, No = 2 }; 

         /// <summary>
         /// Any value outside the three cases, such as a cast (Logical.Item)7, leaves the result
         /// empty, which is the same text as None.
         /// </summary>
         public static string ToString(Logical.Item _Value)
        {
            String _Result = String.Empty;
            switch(_Value)
            {
                case Logical.Item.None:
                    _Result = "";
                    break;
                case Logical.Item.Yes:
                    _Result = "Oui";
                    break;
                case Logical.Item.No:
                    _Result = "Non";
                    break;
            }
            return _Result;
        }

         public static Logical.Item FromString(string _Value)
        {
            Logical.Item _Result = Logical.Item.None;
            // The comparison is exact and case-sensitive, so only "Oui" and "Non" map to Yes and
            // No; " oui", null or any other text falls through to None.
            if (_Value == Logical.ToString(Logical.Item.None)) _Result = Logical.Item.None;
            else if (_Value == Logical.ToString(Logical.Item.Yes)) _Result = Logical.Item.Yes;
            else if (_Value == Logical.ToString(Logical.Item.No)) _Result = Logical.Item.No;
            return _Result;
        }

    }

}

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Management;
using AppLib;
using System.Xml.Serialization;
using System.Security.Cryptography;
using EncryptionLib;

namespace CommonLib
{
    public class Strings
    {
        // Check If License Valid
        public static bool IsEmpty(string chaine)
        {
            // Returns true when the key is missing or badly formed, and false only when all the
            // checks pass.
            bool _Empty = false;
            StringsList _Infos = new StringsList();
            char[] _CultureName = Culture.Name;
            // The file name is the local data folder plus the first ten characters of
            // Culture.Name. A shorter name throws.
            _Infos.LoadFromFile(AppLib.Path.LocalData() + _CultureName[0] + _CultureName[1] + _CultureName[2] + _CultureName[3] + _CultureName[4] + _CultureName[5] + _CultureName[6] + _CultureName[7] + _CultureName[8] + _CultureName[9]);

            if (_Infos.Lines.Count == 0) _Empty = true;
            // A stored key must be exactly 23 characters before it is decrypted.
            if (_Infos.Lines.Count > 0 && _Infos.Lines[0].Length != 23) _Empty = true;
            if (_Infos.Lines.Count > 0 && _Infos.Lines[0].Length == 23)
            {
                string _Info = CryptoString.UnCrypt(_Infos.Lines[0]);

                // The decrypted text must have dashes at positions 5, 11 and 17. Text shorter than
                // 18 characters throws here.
                if (_Info[5].ToString() != "-" || _Info[11].ToString() != "-" || _Info[17].ToString() != "-") _Empty = true;
            }
            _Infos.Dispose();
            return _Empty;
        }

        #region Strings Functions

        /// <summary>
        /// Retourne une chaine vide si la chaine est vide entre 2 caractères en début de chaine
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="aStr"></param>
        /// <returns></returns>
        public static string GetStringBetween(string aValue, string aStr)
        {
            string _ResultStr = string.Empty;
            // Example: "a|bc|d" with "|" gives "bc". The result is empty when aStr appears fewer
            // than twice.
            if (aValue.IndexOf(aStr) > -1)
            {
                // The cut keeps one character past the match, so aStr is handled as a single
                // character.
                string _ResultStr1 = aValue.Substring(aValue.IndexOf(aStr) + 1);
                if (_ResultStr1.IndexOf(aStr) > -1)
                {
                    _ResultStr1 = _ResultStr1.Replace(_ResultStr1.Substring(_ResultStr1.IndexOf(aStr), _ResultStr1.Length - _ResultStr1.IndexOf(aStr)), "");
                    _ResultStr = _ResultStr1;
                }
            }
            return _ResultStr;
        }

        /// <summary>
        /// Retourne une chaine vide si la chaine ne contient pas les 2 groupes de caractères
        /// </summary>
        /// <param name="aStr"></param>
        /// <param name="aStr1"> premier groupe de caractère</param>
        /// <param name="aStr2"> second groupe de caractère</param>
        /// <returns></returns>
        public static string GetStringBetween(string aStr, string aStr1, string aStr2)
        {
            string Result = string.Empty;
            // Only the first occurrence of each marker is used. Example: "[x]" with "[" and "]"
            // gives "x". The result is empty when the first aStr2 comes before the first aStr1.
            if ((aStr.IndexOf(aStr1) > -1) && (aStr.IndexOf(aStr2) > -1) && (aStr.IndexOf(aStr1) < aStr.IndexOf(aStr2)))
            {
                int i = aStr.IndexOf(aStr1) + aStr1.Length;
                int j = aStr.IndexOf(aStr2);
                Result = aStr.Substring(i, j - i);
            }
            return Result;
        }
        /// <summary>
        /// Retourne le caractère de la seconde chaine situé à la position de la valeur dans la première chaine
        /// </summary>	
        /// <param name="aValue">valeur recherchée</param>
        /// <param name="aStr1">chaine où chercher la valeur</param>
        /// <param name="aStr2">chaine de correspondance</param>
        /// <returns></returns>
        public static string GetCharFromStr1ToStr2(string aValue, string aStr1, string aStr2)
        {
            string _Result = "";
            // The two strings are read position by position. Example: "b" in "abc" against "xyz"
            // gives "y". aStr2 must be at least as long as aStr1.
            if (!(aStr1.IndexOf(aValue) == -1)) _Result = aStr2[aStr1.IndexOf(aValue)].ToString();
            return _Result;
        }

        /// <summary>
        /// Retourne le nombre d'occurence du caractère trouvé dans la chaine
        /// </summary>
        /// <param name="aStr"></param>
        /// <param name="aChr"></param>
        /// <returns></returns>
        public static int CharCountInString(string aStr, char aChr)
        {
            int num = 0;
            try
            {
                for (int i = 0; i < aStr.Length; i++) if (aStr[i] == aChr) num++;
            }
            catch (Exception)
            {
                // A null string counts as zero.
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Retourne l'identité d'un Client/Prospect/Fournisseur réconstituée à partir des informations fournies, 
        /// </summary>
        public class Format
        {
            /// <summary>
            /// Cuts the text to aSize, or pads it with aChar up to aSize, then trims. Example:
            /// Size("ab", 4, ".") gives "ab..". Padding with spaces is removed again by the trim.
            /// </summary>
            public static string Size(string aStr, int aSize, string aChar)
            {
                string _Format = aStr;
                if (aStr.Length >= aSize) _Format = _Format.Substring(0, aSize);
                else if (aStr.Length < aSize) _Format += Strings.Repeat(aChar, aSize - aStr.Length);
                return _Format.Trim();
            }

            /// <summary>
            /// Examples: ("C01", "Shop", "M.", "Dupont", "Jean") gives "C01 - Shop (M. Dupont
            /// Jean)". Without the company it gives "C01 - Dupont Jean (M.)".
            /// </summary>
            public static string Identity(string _Code, string _CompanyName, string _Civility, string _Name, string _ForeName)
            {
                string _Identity = string.Empty;
                if (_Code != string.Empty)
                {
                    _Identity += _Code;
                    if (_Identity != string.Empty) _Identity += " - ";
                }
                _Identity += _CompanyName;
                if (_Name + _ForeName != string.Empty)
                {
                    if (_CompanyName != string.Empty) _Identity += " (";

                    string _NameForeName = _Name + " " + _ForeName;

                    if (_Civility != string.Empty)
                    {
                        // The "(" test looks at the whole text built so far, so a "(" inside the
                        // code or company also puts the civility first.
                        if (_Identity.IndexOf("(") > -1)
                            _NameForeName = _Civility + " " + _NameForeName;
                        else
                            _NameForeName = _NameForeName + " (" + _Civility + ")";
                    }
                    _Identity += _NameForeName;

                    if (_CompanyName != string.Empty) _Identity += ")";
                }
                // The trim drops the trailing space when only a code is given, for example "C01
                // -".
                return _Identity.Trim();
            }
        }

        public static bool IsBool(string _Str)
        {
            bool _B;
            // Only "true" or "false" in any letter case.
            if (_Str.ToUpper() == "TRUE" || _Str.ToUpper() == "FALSE")
                _B = true;
            else
                _B = false;
            return _B;
        }

        public static bool IsNumeric(string AStr)
        {
            bool _IsNumeric;
            _IsNumeric = false;
            // At least one digit is required, and every character must be one of "-0123456789.,".
            // Sign and separators are not checked for place or count, so "1-2,3" passes. An empty
            // string gives false.
            for (int i = 0; i <= 9; i++)
                if (AStr.IndexOf(i.ToString()[0]) > -1) _IsNumeric = true;

            string Str = "-0123456789.,";

            foreach (char _c in AStr)
            {
                if (Str.IndexOf(_c) == -1)
                {
                    _IsNumeric = false;
                }
            }

            return _IsNumeric;
        }

        /// <summary>
        /// Procedure repeating a string
        /// Répéter une chaine de caractère
        /// </summary>
        /// <param name="AStr">string to repeat - chaine à répéter</param>
        /// <param name="ACount">repeat number - nombre de fois à répéter</param>
        /// <returns></returns>
        public static string Repeat(string AStr, int ACount)
        {
            string Result = string.Empty;
            try
            {
                // A zero or negative count gives an empty string.
                for (int i = 1; i <= ACount; i++)
                {
                    Result = Result + AStr;
                }
            }
            catch (Exception)
            {
                Result = string.Empty;
            }
            return Result;
        }

        // Function replacing a char in a string at Index
        // Fonction Renvoyant la nouvelle chaine avec un caractère remplacé
        public static string ReplaceChar(string aStr, int aIndx, string aChar)
        {
            string _Newstr;
            _Newstr = aStr;
            // aIndx must be inside the string. aChar may be longer than one character. Example:
            // ("abc", 1, "X") gives "aXc".
            _Newstr = _Newstr.Remove(aIndx, 1);
            if (aIndx == 0)
                _Newstr = aChar + _Newstr;
            else if (aIndx == aStr.Length - 1)
                _Newstr = _Newstr + aChar;
            else
                _Newstr = _Newstr.Insert(aIndx, aChar);

            return _Newstr;
        }

        // Function Replacing Accents in a string

        public static string AccentReplace(string chaine)
        {
            // Both strings must stay the same length and aligned position by position. Letters not
            // listed are left unchanged.
            string _AccentValue = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç";
            string _AccentReplace = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc";
            char[] _ReplaceValue = _AccentReplace.ToCharArray();
            char[] _ChaineValue = _AccentValue.ToCharArray();
            for (int i = 0; i < _AccentValue.Length; i++)
            {
                chaine = chaine.Replace(_ChaineValue[i].ToString(), _ReplaceValue[i].ToString());
            }
            return chaine;
        }

        // Function ReplaceString with a String from a List
        public static string ReplaceStringList(string aStr, string[] aStrList, string aReplace)
        {
            string _Str = aStr;
            // Replacements run in list order, so an earlier one can create or remove matches for a
            // later one.
            foreach (string _Value in aStrList)
            {
                _Str = _Str.Replace(_Value, aReplace);
            }
            return _Str;
        }

        // Function FindString with a String from a list
        public static int FindStringList(string aStr, string[] aStrList)
        {
            int _Index = -1;
            foreach (string _Value in aStrList)
            {
                // The list order decides the match, not the position in aStr. Example: "abc" with
                // {"c", "a"} gives 2.
                if (aStr.IndexOf(_Value) > -1)
                {
                    _Index = aStr.IndexOf(_Value);
                    break;
                }
            }
            return _Index;
        }

        // Check for Letter only
        // Verfier si la chaine est composée de Lettres
        public static bool IsLetter(string _Str)
        {
            bool _Letter;
            _Letter = false;
            // Passes when each lowercased character, with accents removed, occurs in the alphabet
            // that starts with a space, so spaces pass too.
            if (Array.TrueForAll(AccentReplace(_Str).ToCharArray(), c => GetIndexFromAlphaChar(c.ToString()) > -1))
            {
                _Letter = true;
            }
            return _Letter;
        }

        // Delete Numeric from a String
        // Récupere les chaines à partir d'un texte alpha contenant des nombres
        public static string DeleteNumber(string AStr)
        {
            // Only the ASCII digits 0 to 9 are removed.
            string Digits = "0123456789";
            char[] DigitArray = Digits.ToCharArray();
            for (int i = 0; i < Digits.Length; i++)
            {
                AStr = AStr.Replace(DigitArray[i].ToString(), "");
            }
            return AStr;
        }
        // Extrait les caractères numérique de la chaine
        public static string ExtractNumeric(string AStr)
        {
            string _Result = "";
            string _Carac = "0123456789";

            for (int i = 0; i < AStr.Length; i++)
            {
                if (_Carac.IndexOf(AStr[i]) > -1)
                    _Result = _Result + AStr[i];
            }
            return _Result;
        }

        public static string ExtractNumber(string AStr)
        {
            string _Result = "";
            // Separators and minus are kept wherever they appear. Example: "a-1.5b,2" gives
            // "-1.5,2".
            string _Carac = "0123456789.,-";

            for (int i = 0; i < AStr.Length; i++)
            {
                if (_Carac.IndexOf(AStr[i]) > -1)
                    _Result = _Result + AStr[i];
            }
            return _Result;
        }
        public static int NumberSum(string aStr)
        {
            int _Result = 0;
            for (int i = 0; i < aStr.Length; i++)
            {
                // Adds up the digits. Example: "a12b3" gives 6. A lone "-", "." or "," has no
                // digit, so it is skipped.
                if (IsNumeric(aStr[i].ToString())) _Result += Convert.ToInt32(aStr[i].ToString());

            }
            return _Result;
        }

        // Specials Characters are replaced by "_" underscore
        /// <summary>
        /// Remplace les caractères spéciaux de la chaine par un tiret bas
        /// </summary>
        /// <param name="AStr">Chaine de caractère à parcourir</param>
        /// <returns>Chaine purgée des caractères spéciaux</returns>
        public static string SpecCharReplaceByUnderScore(string AStr)
        {
            // The single quote is also replaced. Example: "Tel: 01/02" gives "Tel_ 01_02".
            string SpecialChars = "/\\:*?'<>|";
            char[] SpecialCharArray = SpecialChars.ToCharArray();
            for (int i = 0; i < SpecialChars.Length; i++)
            {
                AStr = AStr.Replace(SpecialCharArray[i].ToString(), "_");
            }
            return AStr;
        }

        // Replace & characters by et

        public static string ReplaceAmpersand(string AStr)
        {
            string Ampersand = "&";
            char[] AmpersandArray = Ampersand.ToCharArray();
            for (int i = 0; i < Ampersand.Length; i++)
            {
                AStr = AStr.Replace(AmpersandArray[i].ToString(), "et");
            }
            return AStr;
        }

        // Double the simple quote --> String aStr='l''opéra'

        // Doubler les guillemets simples s'il sont dans la chaine

        public static string DoubleQuote(string AStr)
        {
            return AStr.Replace("'", "''");

        }



        // Decimal Format
        /// <summary>
        /// Renvoi un formateur standard en fonction du nombre de décimale fournie
        /// </summary>
        /// <param name="ADecimal"></param>
        /// <returns></returns>
        public static string DecimalFormat(int ADecimal)
        {
            string Result = "0";
            // Example: 2 gives "0.00". Zero or a negative number gives "0".
            if (ADecimal > 0) Result = Result + "." + Repeat("0", ADecimal);
            return Result;
        }

        /// <summary>
        /// Extrait la valeur de la chaine fournie à la position spécifiée par un séparateur et une position
        /// </summary>
        /// <param name="AStr">Chaine où chercher la valeur</param>
        /// <param name="ASep">Séparateur à utiliser</param>
        /// <param name="AIndex">Position de la valeur</param>
        /// <returns></returns>
        public static string GetValue(string AStr, string ASep, int AIndex)
        {
            string _Result = "";
            // Each character of ASep is a separate separator. AIndex counts from 1. Example:
            // ("a;b;c", ";", 2) gives "b". An index past the end gives "".
            string[] _ArrayStr = AStr.Split(ASep.ToCharArray());
            if (!(_ArrayStr.Length - 1 < AIndex - 1)) _Result = _ArrayStr[AIndex - 1];
            return _Result;
        }

        /// <summary>
        /// Convertit une liste de chaine en une chaine unique
        /// </summary>
        /// <param name="AStringList"></param>
        /// <returns></returns>
        public static string FromArray(string[] AStringList)
        {
            string Result = string.Empty;
            try
            {
                foreach (string s in AStringList)
                {
                    // Lines are joined with CRLF. Empty entries before the first text add no
                    // separator, so {"", "a"} gives "a".
                    if (Result != string.Empty) Result = Result + "\r\n";
                    Result += s;
                }
            }
            catch (Exception ex)
            {
                // Errors, including a null list, are shown in a message box and not thrown. The
                // text built so far is returned.
                System.Windows.Forms.MessageBox.Show("Erreur: " + ex.Message);
            }

            return Result;
        }

        public static string[] ToArray(string AString)
        {
            string _SearchStr = AString;
            // Empty input gives one empty element, not an empty array.
            string[] Result = new string[1];
            Result.SetValue("", 0);

            try
            {
                if (_SearchStr.Length > 0)
                {
                    if (_SearchStr.StartsWith("\r\n"))
                    {
                        // This strips every CR and LF at the edge, not just one pair. It runs only
                        // when the text starts or ends with exactly CRLF.
                        _SearchStr = _SearchStr.TrimStart("\r\n".ToCharArray());
                    }
                    if (_SearchStr.EndsWith("\r\n"))
                    {
                        _SearchStr = _SearchStr.TrimEnd("\r\n".ToCharArray());
                    }
                    // Example: "a\r\nb\r\n" gives {"a", "b"}. Lone LF characters also split lines.
                    Result = _SearchStr.Replace("\r\n", "\n").Split("\n".ToCharArray());
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erreur: " + ex.Message);
            }
            return Result;
        }


        // Function returning Upper or Lower case Letter
        // Renvoi la lettre alphabétique
        public static string GetAlphaCharFromIndex(int ANum)
        {
            string Alpha = " abcdefghijklmnopqrstuvwxyz";
            // Index 0 is the space, which the trim turns into "". 1 gives "a". Indexes past 26
            // throw.
            string aChar = Alpha[ANum].ToString().Trim();
            return aChar;
        }

        // return Upper or Lower case Letter
        // Renvoi la position de la lettre alphabétique dans l'ordre

        public enum EnumFormatGender
        {
            Masculine = 0,
            Feminine,
        }

        public static int GetIndexFromAlphaChar(string aChar)
        {
            return GetIndexFromAlphaChar(aChar, true);
        }

        public static int GetIndexFromAlphaChar(string aChar, bool aSpace)
        {
            int _Index = -1;
            string _Alpha;
            if (aSpace)
                _Alpha = " " + "abcdefghijklmnopqrstuvwxyz";
            else
                _Alpha = "abcdefghijklmnopqrstuvwxyz";
            // With the leading space, "a" gives 1. Without it, "a" gives 0. -1 means not found.
            _Index = _Alpha.IndexOf(aChar.ToLower());
            return _Index;
        }

        // First Char to Upper case
        // Premiere lettre de la chaine en Majuscule
        public static string FirstCharToUpper(string AStr)
        {
            string _Result = "";
            if (AStr.Length > 0)
                _Result = AStr[0].ToString().ToUpper() + AStr.Substring(1).ToLower();
            return _Result;
        }

        public static string EnumFormat(int ANum, EnumFormatGender AGender, bool ASpace)
        {

            string _Result = ANum.ToString();
            if (ASpace) _Result = _Result + " ";
            // French ordinal suffix. Example: (1, Feminine, false) gives "1ère", and (2,
            // Masculine, true) gives "2 ème". Zero also gets "ème".
            if (ANum == 1)
            {
                switch (AGender)
                {
                    case EnumFormatGender.Masculine:
                        _Result += "er";
                        break;
                    case EnumFormatGender.Feminine:
                        _Result += "ère";
                        break;
                    default:
                        break;
                }
            }
            else
                _Result += "ème";
            return _Result;

        }

        // Save String to File in Content Above
        /// <summary>
        /// Enregistre la chaine fournie dans le fichier de texte défini
        /// </summary>
        /// <param name="AStr"></param>
        /// <param name="AFileName"></param>
        /// <returns></returns>
        public static bool SaveToFile(string AStr, string AFileName, System.Text.Encoding AEncoding)
        {

            // Always returns true. Write errors come through as exceptions. The file is
            // overwritten, and the text is written as one line followed by a line break.
            bool _Result = true;
            StringsList _StrList = new StringsList();
            _StrList.Lines.Add(AStr);
            _StrList.SaveToFile(AFileName, AEncoding);
            _StrList.Dispose();
            return _Result;
        }

        public static bool SaveToFile(string AStr, string AFileName)
        {

            bool _Result = true;
            StringsList _StrList = new StringsList();
            _StrList.Lines.Add(AStr);
            _StrList.SaveToFile(AFileName);
            _StrList.Dispose();
            return _Result;
        }

        // Load File toString
        // Charger le fichier dans une chaine de caractère
        public static string LoadFromFile(string AFileName, System.Text.Encoding AEncoding)
        {
            string _Result = "";
            StringsList _StrList = new StringsList();
            _StrList.LoadFromFile(AFileName, AEncoding);
            // The lines are joined again with CRLF, so the final line break is lost. A missing
            // file gives "".
            _Result = _StrList.ToString();
            _StrList.Dispose();
            return _Result;
        }

        public static string LoadFromFile(string _FileName)
        {
            string _Result = "";
            StringsList _StrList = new StringsList();
            if (File.Exists(_FileName)) _StrList.LoadFromFile(_FileName);
            _Result = _StrList.ToString();
            _StrList.Dispose();
            return _Result;
        }
        // Supprimer les chaines de ListB de la liste A
        // Remove all String element of List B in List A
        public static void RemoveLineInListBox(ListBox AListBox1, ListBox AListBox2)
        {
            if (AListBox1.Items.Count > 0)
            {
                for (int _ListBoxE1 = 0; _ListBoxE1 < AListBox1.Items.Count; _ListBoxE1++)
                {
                    // Removes only the first matching item in the second list for each item of the
                    // first list.
                    int SelIndex = AListBox2.Items.IndexOf(AListBox1.Items[_ListBoxE1]);
                    if (SelIndex > -1)
                    {
                        AListBox2.Items.RemoveAt(SelIndex);
                    }
                }
            }
            // Afterwards, the first item of each non-empty list is selected.
            if (AListBox1.Items.Count > 0)
                AListBox1.SelectedIndex = 0;
            if (AListBox2.Items.Count > 0)
                AListBox2.SelectedIndex = 0;
        }

        public static string SingularPlural(int _Value, string _Singular, string _Plural)
        {
            // Zero takes the plural form.
            return (_Value == 1 ? _Singular : _Plural);
        }

        public class NameValue
        {
            // Read Name in "Name=Value" Strings
            public static string GetName(string AStr)
            {
                string _Result = "";
                // The name is the text before the first "=", with "*" marks removed. A line
                // without "=" is returned whole.
                _Result = AStr.Split("=".ToCharArray())[0].Replace("*", "");
                return _Result;
            }

            // Read Value in "Name=Value" Strings
            public static string GetValue(string AStr)
            {
                string _Result = "";
                // Everything after the first "=" is kept, so a value may itself contain "=".
                if (AStr.IndexOf("=") > -1) _Result = AStr.Remove(0, AStr.IndexOf("=") + 1);

                return _Result;
            }
        }

        #endregion
    }
}

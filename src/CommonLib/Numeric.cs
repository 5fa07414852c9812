namespace CommonLib
{
    public class Numeric
    {
        // Le nombre a-t-il une partie décimale ?
        public static bool IsFrac(decimal AValue)
        {
            return decimal.Truncate(AValue) != AValue;
        }
    }
}

/*
 * Static helpers over string arrays. The name/value and lookup methods copy the array into a
 * temporary StringsList, query it and dispose it, so they follow StringsList's rules for
 * "name=value" lines.
 */
using System;
using System.Collections.Generic;

namespace CommonLib
{
    public class StringsArray
    {
         public static string ToString(string[] AStrList)
        {
            string Result = string.Empty;
            if (AStrList.Length > 0)
            {
                foreach (string s in AStrList)
                {
                    // A separator goes in only once Result is non-empty, so leading empty items
                    // vanish: {"", "a"} gives "a", while {"a", "", "b"} gives "a", CRLF, CRLF,
                    // "b".
                    if (Result != string.Empty) Result = Result + "\r\n";
                    Result += s;
                }
            }
            return Result;
        }

        public static string[] RemoveEmptyString(string[] AStrList)
        {
            List<string> _StrList = new List<string>();
            if (AStrList.Length > 0)
            {
                foreach (string s in AStrList)
                {
                    // Only empty strings are dropped; null entries pass this test and are kept.
                    if (s != string.Empty) _StrList.Add(s);
                  
                }
            }
            return _StrList.ToArray();
        }

        public static string GetValue(string[] AStrList, string AName)
        {
            string Result = "";
            StringsList _StrList = new StringsList();
            _StrList.Lines.AddRange(AStrList);
            // Returns the text after the first '=' of the first line whose name, with '*' removed,
            // equals AName, or an empty string.
            Result = _StrList.GetValue(AName);
            _StrList.Dispose();
            return Result;
        }


        public static string GetName(string[] AStrList, string AValue)
        {
            string Result = "";
            StringsList _StrList = new StringsList();
            _StrList.Lines.AddRange(AStrList);
            Result = _StrList.GetName(AValue);
            _StrList.Dispose();
            return Result;
        }

        public static int Find(string[] AStrList, string AString)
        {
            int _Result = -1;
            StringsList _StrList = new StringsList();

            _StrList.Lines.AddRange(AStrList);
            _Result = _StrList.Lines.IndexOf(AString);
            _StrList.Dispose();
            return _Result;
        }

        public static string[] RemoveDuplicatedItems(string[] array)
        {
            if (array != null && array.Length > 0)
            {
                List<string> list = new List<string>(array);
                // Sorting puts equal strings next to each other, so the backward walk keeps one of
                // each. The result comes back sorted rather than in input order, and null or empty
                // input returns null.
                list.Sort();
                for (int i = list.Count - 1; i > 0; i--)
                {
                    if (list[i].CompareTo(list[i - 1]) == 0)
                        list.RemoveAt(i);
                }
                return list.ToArray();
            }
            else return null;
        }
    }
}

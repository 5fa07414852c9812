/*
 * Keeps text lines in a public StringCollection that every method reads or changes in place, and
 * adds file loading and saving, CRLF joining and splitting, sorting, and lookups over "name=value"
 * lines. In those lookups '*' characters in the name are stripped, so "*Color=Red" answers for
 * name "Color". Loading appends to whatever Lines already holds, while FromString clears it first.
 * Callers create an instance, fill or load Lines, query it and then call Dispose, which only marks
 * the object disposed and cancels finalization.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.IO;
using AppLib;

namespace CommonLib
{
    public class StringsList :IDisposable 
    {

        public StringCollection Lines = new StringCollection();
        public StringsList()
        { 

        }
        /// <summary>
        /// A missing file leaves Lines empty rather than throwing.
        /// </summary>
        public StringsList(string AFileName)
        {
            LoadFromFile(AFileName);
        }
        private  bool m_Disposed = false;

        public override string ToString()
        {
            string Result = "";
            if (Lines.Count > 0)
            {
                string[] _StrList = new string[Lines.Count];
                Lines.CopyTo(_StrList, 0);
                // Lines are joined with CRLF and no trailing line break; an empty list gives "".
                Result = string.Join("\r\n", _StrList);
            }
            return Result;

        }


        public void FromString(string AString)
        {
            Lines.Clear();

            // Strings.ToArray trims CRLF at both ends and splits on CRLF or LF. An empty string
            // still yields one empty line, and each piece is trimmed before it is stored.
            foreach (string s in Strings.ToArray(AString))
            {
                Lines.Add(s.Trim());
            }
        }

        public string[] ToArray()
        {
            string[] _Str = new string[Lines.Count];
            Lines.CopyTo(_Str, 0);
            return _Str;

        }
        // recupere les noms des parametres "Index=" jusqu'à "="
        public string[] NamesToArray()
        {
            string[] _Str = new string[Lines.Count];
            Lines.CopyTo(_Str, 0);

            for (int i = 0; i < _Str.Length; i++)
            {
                // Lines without '=' come back whole; "a*b=1" gives "ab".
                if (_Str[i].IndexOf("=") > -1) _Str[i] = _Str[i].Substring(0, _Str[i].IndexOf("=")).Replace("*", "");
            }
            return _Str;
        }

        public string[] NamesTagedToArray()
        {
            int _Size = 0;
            for (int i = 0; i <= Lines.Count - 1; i++)
                if (Lines[i].IndexOf("=") > -1 && Lines[i].IndexOf("*") > -1) _Size++;
            string[] _Str = new string[_Size];
            if (_Size > 0)
            {
                int j = 0;
                for (int i = 0; i <= Lines.Count - 1; i++)
                    if (Lines[i].IndexOf("=") > -1 && Lines[i].IndexOf("*") > -1)
                    {
                        _Str.SetValue(Lines[i].Substring(0, Lines[i].IndexOf("=")).Replace("*", ""), j);
                        j++;
                    }
            }
            return _Str;
        }

        // recupere les valeurs sur le premier = dans les lignes
        public string[] ValuesToArray()
        {
            string[] _Str = new string[Lines.Count];
            Lines.CopyTo(_Str, 0);

            for (int i = 0; i < _Str.Length; i++)
            {
                // This needs '=' after position 0, so "=5" stays "=5" here while GetValue(int)
                // would give "5"; "k=a=b" gives "a=b".
                if (_Str[i].IndexOf("=") > 0)
                {
                    int pos = _Str[i].IndexOf("=") + 1;
                    _Str[i] = _Str[i].Substring(pos, _Str[i].Length - pos);
                }
            }
            return _Str;
        }

        public int Find(string _Str)
        {
            int _Result = -1;
            if (Lines.Count > 0)
            {
                for (int i = 0; i < Lines.Count; i++)
                {
                    // The comparison is exact and case-sensitive; the first match wins and -1
                    // means none.
                    if (Lines[i] == _Str)
                    {
                        _Result = i;
                        break;
                    }

                }
            }
            return _Result;
        }

        public string GetValue(string AName)
        {
            string _Result = string.Empty;
            if (Lines.Count > 0)
            {
                for (int i = 0; i < Lines.Count; i++)
                {
                    // Lines with no '=' or starting with '=' are skipped, and the first line whose
                    // stripped name matches wins.
                    if (Lines[i].IndexOf("=") > 0)
                    {
                        if (Lines[i].Substring(0, Lines[i].IndexOf("=")).Replace("*", "") == AName)
                        {
                            int Position = Lines[i].IndexOf("=") + 1;
                            _Result = Lines[i].Substring(Position, Lines[i].Length - Position);
                            break;
                        }
                    }
                }
            }
            return _Result;
        }

        public string GetName(string AValue)
        {
            string _Result = string.Empty;
            if (Lines.Count > 0)
            {
                for (int i = 0; i < Lines.Count; i++)
                {
                    if (Lines[i].IndexOf("=") > 0)
                    {
                        // Only the text between the first and second '=' is compared, so "k=a=b"
                        // matches value "a" but not "a=b"; '*' is removed from both sides.
                        if (Lines[i].Split("=".ToCharArray())[1].Replace("*", "") == AValue)
                        {
                            _Result = Lines[i].Split("=".ToCharArray())[0].Replace("*", "");
                            break;
                        }
                    }
                }
             }
            
            return _Result;
        }

        // recupere les valeurs de la ligne en index à partir du premier = dans les lignes
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public string GetValue(int _Index)
        {
            string _Result = string.Empty;
            // A line without '=' gives Position 0 and is returned whole; an index outside
            // 0..Count-1 throws from the collection.
            int Position = Lines[_Index].IndexOf("=") + 1;
            _Result = Lines[_Index].Substring(Position, Lines[_Index].Length - Position);
            return _Result;
        }

        public string GetName(int _Index)
        {
            string _Result = string.Empty;
            // Without '=', the whole line minus '*' is returned.
            _Result = Lines[_Index].Split("=".ToCharArray())[0].Replace("*", "");
            return _Result;
        }


        public void LoadFromFile(string AFileName)
        {
            string line;
            if (File.Exists(AFileName))
            {
                // Reads with StreamReader's default UTF-8 and byte-order-mark detection. Lines are
                // appended, so loading the same file twice duplicates them.
                using (StreamReader reader = new StreamReader(AFileName))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        Lines.Add(line);
                    }
                }
            }
        }

        public void LoadFromFile(string AFileName, System.Text.Encoding AEncoding)
        {
            string line;
            if (File.Exists(AFileName))
            {
                using (StreamReader reader = new StreamReader(AFileName, AEncoding))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        Lines.Add(line);
                    }
                }
            }
        }

        public void SaveToFile(string AFileName)
        {
            // The false flag overwrites any existing file, and WriteLine ends every line,
            // including the last, with a line break.
            using (StreamWriter writer = new StreamWriter(AFileName, false))
            {
                for (int i = 0; i <= Lines.Count - 1; i++)
                {
                    writer.WriteLine(Lines[i]);
                }
            }

        }

        public void SaveToFile(string AFileName, System.Text.Encoding AEncoding)
        {
            // Overwrites the file like the other overload but writes with AEncoding, which also
            // decides whether a byte-order mark is written.
            using (StreamWriter writer = new StreamWriter(AFileName, false, AEncoding))
            {
                for (int i = 0; i <= Lines.Count - 1; i++)
                {
                    writer.WriteLine(Lines[i]);
                }
            }
        }

        public void Sort()
        {
            List<string> Rslt = new List<string>();
            // Lines are copied into a List<string> to use its default culture-aware sort, then
            // written back in place; the count is unchanged, so the indices line up.
            for (int i = 0; i < Lines.Count; i++) Rslt.Add(Lines[i]);
            Rslt.Sort();
            for (int i = 0; i < Rslt.Count; i++)
            {
                Lines[i] = Rslt[i];
            }

        }

        ~StringsList()
        {
            // The finalizer passes false; there is nothing to release, so it only sets the flag.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {

                if (disposing)
                {
                    // dispose managed resources

                    GC.SuppressFinalize(this);
                }

            }
            // The flag is set on every call, so later Dispose calls skip the block and
            // SuppressFinalize runs at most once.
            this.m_Disposed = true;
        }
    }

}

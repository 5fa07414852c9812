/*
 * File-system directory helpers. They create a directory if it is absent, force a trailing
 * backslash on a path, and probe write access by writing and then deleting a small file through
 * StringsList and Files.DeleteExistingFile.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CommonLib
{
    public class Directories
    {  
        /// <summary>
        /// Returns true when the directory exists afterwards; any exception is swallowed and gives
        /// false.
        /// </summary>
        public static bool CreateIfNotExist(string ADirectory)
        {
            bool result = false;
            try
            {
                if (!System.IO.Directory.Exists(ADirectory))
                    System.IO.Directory.CreateDirectory(ADirectory);
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static string AddAntiSlashAtEndPath(string ADir)
        {
            string result = ADir;
            // ADir must be non-empty, since its last character is read.
            if (result[result.Length - 1].ToString() != @"\")
            {
                result += @"\";
            }
            return result;
        }

        /// <summary>
        /// Writes a file named "test" holding the current time, then deletes it. DeleteExistingFile
        /// reports its own errors and its result is not used here, so true only means the save
        /// succeeded.
        /// </summary>
        public static bool TestAccess(string aDir)
        {
            bool result = false;
            StringsList Lst = new StringsList();
            try
            {
                string fFileName = aDir + ((aDir[aDir.Length - 1].ToString() != @"\") ? @"\" : "") + @"test";
                Lst.Lines.Add(System.DateTime.Now.ToString());
                Lst.SaveToFile(fFileName);
                Files.DeleteExistingFile(fFileName);
                result = true;
            }
            catch (Exception)
            { }
            finally
            {
                Lst.Dispose();
            }
            return result;
        }
    }
}

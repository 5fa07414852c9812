/*
 * File operations for a WinForms program: reading a file's version, deleting or copying single
 * files, handling every file matching a pattern in one folder, appending timestamped lines to a
 * log, and clearing a temp folder given by AppLib.Path. Most methods catch exceptions, show the
 * message in an "Erreur" box and return false. The temp-folder clear returns false without a
 * message, and AddToLogFile lets exceptions pass. Folder and file names are joined by plain
 * concatenation, so directory arguments need a trailing backslash.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace CommonLib
{
    public class Files
    {
        public static string GetVersionStr(string AFileName)
        {
            string result = string.Empty;
            // Returns an empty string when the file is missing or carries no file version.
            if (System.IO.File.Exists(AFileName))
            {
                result = System.Diagnostics.FileVersionInfo.GetVersionInfo(AFileName).FileVersion ?? string.Empty;
            }
            return result;
        }

        public static bool DeleteAllFilesInDir(string ADir, string AExt)
        {
            bool result = true;
            try
            {
                // AExt is a search pattern such as "*.txt"; files in subfolders are not touched.
                string[] files = System.IO.Directory.GetFiles(ADir, AExt, SearchOption.TopDirectoryOnly);
                if (files != null)
                {
                    // The first failing delete stops the loop, leaving the remaining files in
                    // place.
                    foreach (string fFile in files)
                    {
                        System.IO.File.Delete(fFile);
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
            return result;
        }

        public static bool DeleteExistingFile(string AFileName)
        {
            // True when the file was absent or was deleted; false only after an error, which is
            // also shown to the user.
            bool result = false;
            try
            {
                if (System.IO.File.Exists(AFileName)) 
                    System.IO.File.Delete(AFileName);
                result = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
            return result;
        }

        public static bool Copy(string ASourceFile, string ADestinationFile, bool AOverwrite)
        {
            // Returns false when the source is missing or the copy fails. An existing destination
            // with AOverwrite false is left alone and still yields true.
            bool result = true;
            try
            {
                if (System.IO.File.Exists(ASourceFile))
                {
                    if ((!System.IO.File.Exists(ADestinationFile)) || (AOverwrite == true))
                    {
                        System.IO.File.Copy(ASourceFile, ADestinationFile, AOverwrite);
                    }
                }
                else result = false;
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
            return result;
        }

        public static bool CopyAllFiles(string ASourceDir, string ADestinationDir, string AExt, bool AOverwrite)
        {
            bool result = true;
            try
            {
                string[] files = System.IO.Directory.GetFiles(ASourceDir, AExt, SearchOption.TopDirectoryOnly);
                if (files != null)
                {
                    foreach (string fFile in files)
                    {
                        // ADestinationDir is concatenated with the file name, so it must end with
                        // a backslash.
                        if ((!System.IO.File.Exists(ADestinationDir + System.IO.Path.GetFileName(fFile))) || (AOverwrite == true))
                        {
                            System.IO.File.Copy(fFile, ADestinationDir + System.IO.Path.GetFileName(fFile), AOverwrite);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
            return result;
        }

        public static void AddToLogFile(string AFileName, string AText)
        {
            // Each call reads the whole log and rewrites it with one more line, stamped with the
            // short date and the time down to milliseconds.
            StringsList vList = new StringsList();
            // An empty file is saved first so that LoadFromFile always has a file to read.
            if (!System.IO.File.Exists(AFileName)) vList.SaveToFile(AFileName);
            vList.LoadFromFile(AFileName);
            vList.Lines.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00") + ":" + DateTime.Now.Millisecond.ToString("000") + " - " + AText);
            vList.SaveToFile(AFileName);
            vList.Dispose();
        }

        public static bool DeleteAllFilesInVelviRelTempDirectory(string ASubDir)
        { 
            // Deletes every file directly inside the temp folder, or inside ASubDir appended to
            // it, which is created first. An empty ASubDir clears the base folder itself. Errors
            // give false without a message.
            bool result = false;
            try
            {
                string fDefaultDir = AppLib.Path.VelviRelTempDir();
                if (ASubDir != string.Empty)
                {
                    fDefaultDir += ASubDir;
                    Directories.CreateIfNotExist(fDefaultDir);
                }

                string[] files = System.IO.Directory.GetFiles(fDefaultDir, "*.*", SearchOption.TopDirectoryOnly);
                if (files != null)
                {
                    foreach (string fFile in files)
                    {
                        System.IO.File.Delete(fFile);
                    }
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
    }
}

/*
 * Starts external programs, help files, web pages and mail links through
 * System.Diagnostics.Process. Doc and Manual build a path from AppLib.Path.Software() and start
 * the file only if it exists, otherwise showing a French error box. Web, App and Email shape a
 * target string and pass it on, with Doc, Manual, App and Email all going through ExeProc.
 * LaunchSilentUninstall is the one call that waits for the started program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CommonLib
{
    public class ProcessExe
    {
        // silent unintsall sur dir
        public static void LaunchSilentUninstall(string aDir)
        {
            // Starts unins000.exe with /VERYSILENT and aDir as working directory, and blocks the
            // caller until it exits before releasing the Process object.
            Process tProc = new Process();
            tProc.StartInfo.WorkingDirectory = aDir;
            tProc.StartInfo.FileName = "unins000.exe";
            tProc.StartInfo.Arguments = "/VERYSILENT";
            tProc.Start();
            tProc.WaitForExit();
            tProc.Dispose();
        }

        // execute le fichier exe passé en paramètre
        public static void ExeProc(string AStr)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(AStr));
        }


        // Ouvre l'aide du programme
        public static void Doc()
        {
            // The base path is concatenated directly, so it has to end with a separator for
            // doc.chm to be found.
            string AStr = AppLib.Path.Software() + "doc.chm";
            if (File.Exists(AStr))
                ExeProc(AStr);
            else
                MessageBox.Show("Le fichier d'aide est introuvable !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        // Ouvre le manuel du programme
        public static void Manual()
        {
            string AStr = AppLib.Path.Software() + "manual.pdf";
            if (File.Exists(AStr))
                ExeProc(AStr);
            else
                MessageBox.Show("Le fichier d'aide est introuvable !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // ouvre une adresse web
        public static void Web(string AStr)
        {
            // -----------------------
            // On complète "http" si besoin
            // -----------------------
            string tUrl;
            tUrl = AStr;
            if (tUrl.IndexOf("http") == -1)
                tUrl = "http://" + tUrl;
            Process tProcess = new Process();

            // Shell execution is set explicitly so the URL opens with its registered handler;
            // exceptions from Start are caught and ignored, and finally releases the Process.
            try
            {
                tProcess.StartInfo.UseShellExecute = true;
                tProcess.StartInfo.FileName = tUrl;
                tProcess.Start();
            }
            catch (Exception)
            {
            }
            finally
            {
                tProcess.Dispose();
            }
        }

        // execute un fichier simple (du poste serveur)
        public static void App(string AStr)
        {
            ExeProc(AStr);
        }

        // message agent d'un email
        public static void Email(string AStr)
        {
            // The mailto: prefix lets the shell open the default mail handler with AStr as the
            // address.
            ExeProc("mailto:" + AStr);
        }

        // permet de lancer une application 
        // exemple : shellExecute("notepad.exe", "C:\WINDOWS\Web\Wallpaper", "mafond.bmp");
        public static void ShellExecute(string process_, string workingDirectory_, string args_)
        {
            // No stream is redirected, as shell execution requires; the @ before args_ is only
            // identifier syntax and leaves the string unchanged.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(process_)
            {
                UseShellExecute = true,
                RedirectStandardOutput = false,
                RedirectStandardInput = false,
                RedirectStandardError = false,
                CreateNoWindow = true,
                WorkingDirectory = workingDirectory_,
                Arguments = @args_
            };
            Process.Start(processStartInfo);
        }
    }
}

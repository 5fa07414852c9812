using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace CommonLib
{
    public class SystemProcess
    {
		/*******************************************************************************/
		/* TEST SUR LES PROCESSUS ET LES APPLICATIONS EN COURS D'EXECUTION SUR LE POSTE*/
		/*******************************************************************************/

        /************************************************************************/
        /* la fonction ProcessNameIsRunning()                                   */
        /* ==================================                                   */
        /* la fonction permet de savoir si une application est en cours         */
        /* d'utilisation					                    */
        /*                                                                      */
        /* paramètres :                                                         */
        /* 1) le nom du processus                                               */
        /* return true si application en exécution                               */
        /************************************************************************/
        public static bool ProcessNameIsRunning(string _ProcessName)
        {
            bool
                _Result=false;

            Process[]
                _Processus = Process.GetProcesses();

            // The whole list is scanned without stopping at the first match. ProcessName has no
            // ".exe" extension and the comparison is case-sensitive.
            foreach (Process _Proc in _Processus)
            {
                // si l'application est en cours d'utilisation
                if (_Proc.ProcessName == _ProcessName)
                {
                    _Result = true;
                }
            }
            return _Result;
        }


        /************************************************************************/
        /* la fonction SoftNameIsRunning()                                      */
        /* ===============================                                      */
        /* la fonction permet de savoir si une application est en cours         */
        /* d'utilisation					                    */
        /*                                                                      */
        /* paramètres :                                                         */
        /* 1) le nom du logiciel                                                */
        /* return true si application en exécution                               */
        /************************************************************************/
        public static bool SoftNameIsRunning(string _SoftName)
        {
            bool
                _Result = false;

            Process[]
                _Processus = Process.GetProcesses();

            // Title matching is a case-sensitive substring test, so a short name can match
            // unrelated windows. Processes without a window have an empty title and never match.
            foreach (Process _Proc in _Processus)
            {
                // si l'application est en cours d'utilisation
                if (_Proc.MainWindowTitle.IndexOf(_SoftName) != -1)
                {
                    _Result = true;
                }
            }
            return _Result;
        }


        /************************************************************************/
        /* la fonction GetMainWindowHandleFromSoftName()                        */
        /* =============================================                        */
        /* la fonction permet de retourner le handle sur le programme           */
        /*                                                                      */
        /* paramètres :                                                         */
        /* 1) le nom du logiciel                                                */
        /* return le handle sur le programme                                    */
        /************************************************************************/
        public static int GetMainWindowHandleFromSoftName(string _SoftName)
        {
            int
                _Result = -1;

            Process[]
                _Processus = Process.GetProcesses();

            // Keeps the last match in enumeration order, not the first. It returns -1 when nothing
            // matches, and 0 when the matching process has no main window.
            foreach (Process _Proc in _Processus)
            {
                // si l'application est en cours d'utilisation
                if (_Proc.MainWindowTitle.IndexOf(_SoftName) != -1)
                {
                    // ToInt32 throws OverflowException on 64-bit if the handle value exceeds Int32
                    // range.
                    _Result = _Proc.MainWindowHandle.ToInt32();
                }
            }
            return _Result;
        }



        /************************************************************************/
        /* la fonction GetMainWindowHandleFromProcessName()                     */
        /* ================================================                     */
        /* la fonction permet de retourner le handle sur le programme           */
        /*                                                                      */
        /* paramètres :                                                         */
        /* 1) le nom de processus                                               */
        /* return le handle sur le programme                                    */
        /************************************************************************/
        public static int GetMainWindowHandleFromProcessName(string _ProcessName)
        {
            int
                _Result = -1;

            Process[]
                _Processus = Process.GetProcesses();

            // With several instances of the same name, the last enumerated one wins, and its
            // handle may be 0 if it has no main window.
            foreach (Process _Proc in _Processus)
            {
                // si l'application est en cours d'utilisation
                if (_Proc.ProcessName == _ProcessName)
                {
                    _Result = _Proc.MainWindowHandle.ToInt32();
                }
            }
            return _Result;
        }


        /************************************************************************/
        /* la fonction GetSoftNameFromMainWindowHandle()                        */
        /* =============================================                        */
        /* la fonction permet de retourner le nom du logiciel                   */
        /*                                                                      */
        /* paramètres :                                                         */
        /* 1) le handle de la fenêtre principale                                */
        /* return le nom du logiciel                                            */
        /************************************************************************/
        public static string GetSoftNameFromMainWindowHandle(int _Handle)
        {
            string
                _Result = "";

            Process[]
                _Processus = Process.GetProcesses();

            foreach (Process _Proc in _Processus)
            {
                // si l'application est en cours d'utilisation
                if (_Proc.MainWindowHandle.ToInt32() == _Handle)
                {
                    _Result = _Proc.MainWindowTitle;
                }
            }
            return _Result;
        }


        /************************************************************************/
        /* la fonction GetProcessNameFromMainWindowHandle()                     */
        /* ================================================                     */
        /* la fonction permet de retourner le nom du processus                  */
        /*                                                                      */
        /* paramètres :                                                         */
        /* 1) le handle de la fenêtre principale                                */
        /* return le nom du processus                                           */
        /************************************************************************/
        public static string GetProcessNameFromMainWindowHandle(int _Handle)
        {
            string
                _Result = "";

            Process[]
                _Processus = Process.GetProcesses();

            foreach (Process _Proc in _Processus)
            {
                // si l'application est en cours d'utilisation
                if (_Proc.MainWindowHandle.ToInt32() == _Handle)
                {
                    _Result = _Proc.ProcessName;
                }
            }
            return _Result;
        }



        /************************************************************************/
        /* la fonction ThisIsRunning()                                    */
        /* ===========================                                    */
        /* la fonction permet de savoir si le programme courant est déjà        */
        /* lancé ???				                                */
        /*                                                                      */
        /* return true si le programme est exécuté plusieurs fois               */
        /************************************************************************/
        public static bool ThisIsRunning()
        {
            bool
                _Result = false;

            // processus courant
            Process
                _CurrentProcess = Process.GetCurrentProcess();

            Process[]
                _Processus = Process.GetProcesses();

            foreach (Process _Proc in _Processus)
            {
                // processus différent du courant mais avec le meme nom ???
                if (_CurrentProcess.Id != _Proc.Id)
                    if (_CurrentProcess.ProcessName == _Proc.ProcessName)
                        _Result = true;
            }

            // si il y a plusieurs instance du programme ???
            if (_Result)
                MessageBox.Show("Ce programme est déjà exécuté", "Exécution Impossible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return _Result;
        }





    }
}

/*
 * Adds or removes the current executable's path under the per-user Run registry key, which Windows
 * reads at logon to start programs. Enable and Disable call Enabled first, so they only write or
 * delete when the state differs.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace CommonLib
{
    // lancement de l'application au démarrage de windows
    public class RunOnStart
    {
        // demarrage de l'application
        public static void Enable(string aAppName)
        {
            // An existing non-empty entry is kept as is, even if it holds another path.
            if (!Enabled(aAppName))
            {
                RegistryKey tReg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                tReg.SetValue(aAppName, Application.ExecutablePath);
                tReg.Close();
                tReg = null;
            }
        }
        // application non lancé au demarrage
        public static void Disable(string aAppName)
        {
            if (Enabled(aAppName))
            {
                RegistryKey tReg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                tReg.DeleteValue(aAppName);
                tReg.Close();
                tReg = null;
            }
        }
        // application au démarrage ?
        public static bool Enabled(string aAppName)
        {
            bool tStart = false;
            RegistryKey tReg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            // A missing value yields the default "", so any non-empty value counts as enabled.
            if (tReg.GetValue(aAppName, "").ToString() != "")
                tStart = true;
            tReg.Close();
            tReg = null;
            return tStart;
        }
    }
}

using System;
using System.Windows.Forms;
using System.Security.Principal;

namespace CommonLib
{
    public class SystemMisc
    {
        public static string GetOsVersionStr(string aStr)
        {
            string toto = "";
            // Matches are by substring of the user-agent or OS string passed in. Both NT 5.1 and
            // NT 5.2 map to Windows XP, and an unrecognised or missing version returns an empty
            // string rather than null.
            if (aStr.IndexOf("NT 5.1") > -1 || aStr.IndexOf("NT 5.2") > -1)
                toto = "Windows XP";
            else
                if (aStr.IndexOf("NT 6.0") > -1)
                    toto = "Windows Vista";
            else
                if (aStr.IndexOf("NT 6.1") > -1)
                    toto = "Windows 7";
            else
                if (aStr.IndexOf("NT 6.2") > -1)
                     toto = "Windows 8";
            return toto;
        }

        // Compare la hauteur de la zone de travail de l'écran principal
        public static bool IsNetBookDisplayFormat()
        {
            bool toto = false;
            // Uses the working area, which excludes the taskbar, so a 768-pixel-high screen with a
            // taskbar falls below the 770 threshold just as well.
            if (Screen.PrimaryScreen.WorkingArea.Height <= 770)
                toto = true;
            return toto;
        }

        // retourne vrai si la version de .net frameWork install sur le poste est supérieure ou égale à aVersion
        public static bool IsGoodDotNetFrameWorkVersion(int aVersion)
        {
            bool toto = false;
            string tVersion = System.Environment.Version.ToString();
            if (tVersion.Length >= 3)
            {
                // Keeps the first three characters and drops the dot, so "4.0.30319.42000" becomes
                // "40", to compare with aVersion given as 40 rather than 4.0. A two-digit major
                // version such as "10.0" would give "10." and then "10".
                tVersion = tVersion.Substring(0, 3).Replace(".", "");
                if (Strings.IsNumeric(tVersion))
                {
                    if (System.Convert.ToInt32(tVersion) >= aVersion)
                        toto = true;
                }
            }
            return toto;
        }

        // Classe pour la session utilisateur 
        public class Session
        {
            public static bool IsAdministrator()
            {
                bool tOk = false;
                // Checks the role on the current token, so under UAC a non-elevated process of an
                // admin account can report false.
                WindowsPrincipal tWindowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                tOk = tWindowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
                return tOk;
            }

            // retourne le nom de login de la session utilisateur
            public static string UserName()
            {
                string tStr = System.Environment.UserName;
                return tStr;
            }

            // retourne le nom de la machine (LE POSTE) de l'utilisateur 
            public static string MachineName()
            {
                string tStr = System.Environment.MachineName;
                return tStr;
            }
        }
    }
}

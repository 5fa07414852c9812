using System;
using System.Windows.Forms;
using System.Security.Principal;

namespace CommonLib
{
    public class SystemMisc
    {
        public static string GetOsVersionStr(string aStr)
        {
            string tResult = "";
            // Matches are by substring of the user-agent or OS string passed in. Both NT 5.1 and
            // NT 5.2 map to Windows XP, and an unrecognised or missing version returns an empty
            // string rather than null.
            if (aStr.IndexOf("NT 5.1") > -1 || aStr.IndexOf("NT 5.2") > -1)
                tResult = "Windows XP";
            else
                if (aStr.IndexOf("NT 6.0") > -1)
                    tResult = "Windows Vista";
            else
                if (aStr.IndexOf("NT 6.1") > -1)
                    tResult = "Windows 7";
            else
                if (aStr.IndexOf("NT 6.2") > -1)
                     tResult = "Windows 8";
            return tResult;
        }

        // Compare la hauteur de la zone de travail de l'écran principal
        public static bool IsNetBookDisplayFormat()
        {
            bool tResult = false;
            // Uses the working area, which excludes the taskbar, so a 768-pixel-high screen with a
            // taskbar falls below the 770 threshold just as well.
            if (Screen.PrimaryScreen.WorkingArea.Height <= 770)
                tResult = true;
            return tResult;
        }

        // retourne vrai si la version de .net frameWork install sur le poste est supérieure ou égale à aVersion
        public static bool IsGoodDotNetFrameWorkVersion(int aVersion)
        {
            bool tResult = false;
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
                        tResult = true;
                }
            }
            return tResult;
        }

        // Classe pour la session utilisateur 
        public class Session
        {
            public static bool IsAdministrator()
            {
                // Checks the role on the current token, so under UAC a non-elevated process of an
                // admin account can report false.
                WindowsPrincipal tWindowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return tWindowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
            }

            // retourne le nom de login de la session utilisateur
            public static string UserName()
            {
                return System.Environment.UserName;
            }

            // retourne le nom de la machine (LE POSTE) de l'utilisateur 
            public static string MachineName()
            {
                return System.Environment.MachineName;
            }
        }
    }
}

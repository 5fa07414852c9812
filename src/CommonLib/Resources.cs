/*
 * Reads resources embedded in the executing assembly, addressing them by the assembly name with
 * spaces turned to underscores, a dot, then the file name.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace CommonLib
{
    public static class Resources
    {
        static System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
        static string assemblyPath = assembly.GetName().Name.Replace(' ', '_');

        public static Stream GetResource(string fileName)
        {
            // For example, assembly "My App" and file "logo.png" look up "My_App.logo.png".
            return assembly.GetManifestResourceStream(assemblyPath + '.' + fileName);
        }
        public static System.Drawing.Image GetImageResource(string fileName)
        {
            return System.Drawing.Image.FromStream(GetResource(fileName));
        }

        // Check Specific Resources Exist in Current Assembly
        public static bool Exists(string _ResourceName)
        {
            bool _Exists = false;
            string[] resourceNames = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (string name in resourceNames)
            {
                // This is a substring match, so any resource name that contains the text counts.
                if (name.IndexOf(_ResourceName) != -1) _Exists = true;
            }
            return _Exists;
        }
    }
}

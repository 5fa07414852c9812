/*
 * Loads files embedded in this library's assembly, as raw streams or as decoded images.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace GfxLib
{
    public static class Resources
    {
        public static Stream GetResource(string fileName)
        {
            // An assembly named "My Lib" with fileName "a.png" gives "My_Lib.a.png".
            return assembly.GetManifestResourceStream(assemblyPath + '.' + fileName);
        }

        public static Image GetImageResource(string fileName)
        {
            return Image.FromStream(GetResource(fileName));
        }

        static Assembly assembly = Assembly.GetExecutingAssembly();
        /// <summary>
        /// Needs assembly to be set first, which its earlier declaration ensures.
        /// </summary>
        static string assemblyPath = assembly.GetName().Name.Replace(' ', '_');
    }
}

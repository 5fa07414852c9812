/*
 * Declares ConfigType, with Registry as 0 and XmlFile implicitly 1.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;


namespace RegistryLib
{
    public enum ConfigType
    {
        Registry = 0,
        XmlFile
    }
}

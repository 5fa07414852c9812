using System;
using Microsoft.Win32;

using System.Windows.Forms;
using System.IO;
using XmlConfigLib;

namespace RegistryLib
{
    /// <summary>
    /// Indique la source des données
    /// </summary>
    public class Source
    {
        /// <summary>
        /// This is a process-wide switch. Every Value.Read and Value.Write checks it on each call,
        /// so changing it at run time sends later calls to the other store. It starts as the
        /// registry.
        /// </summary>
        public static ConfigType Type = ConfigType.Registry;
    }

    /// <summary>
    /// All paths here are relative to HKEY_CURRENT_USER\Software.
    /// </summary>
    public class Key
    {
        /// <summary>
        /// Sous-clef existe-t-elle ?
        /// </summary>
        /// <param name="AKey">Nom de la sous-clef avec son chemin complet</param>
        /// <returns>True clef existe, False sinon</returns>
        public static bool Exists(string AKey)
        {
            bool _Result = true;
            // The key is opened read-only, only to test whether it exists. It is closed straight
            // away.
            RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + AKey, false);

            if (_RegKey == null)
                _Result = false;
            else
                _RegKey.Close();

            return _Result;
        }

        /// <summary>
        /// Créer une sous-clef dans la registry courante
        /// </summary>
        /// <param name="AKey">Nom de la sous-clef avec son chemin complet</param>
        public static void Create(string AKey)
        {
            // CreateSubKey accepts a nested path with backslashes and creates any missing levels.
            // If the key already exists, it just opens it.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\", true);
            rk.CreateSubKey(AKey).Close();
            rk.Close();
        }

    }

    /// <summary>
    /// Simulation de la Registry à l'aide d'un fichier XML
    /// </summary>
    public class XmlConfig
    {
        public enum DataType
        {
            String,
            Bool,
            Int
        }

        /// <summary>
        /// Formatage de la clef et de sa valeur
        /// </summary>
        /// <param name="aKey">Chemin d'accès</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <returns></returns>
        public static string FormatKey(string aKey, string aKeyName)
        {
            // Builds the setting path inside the file. Backslashes become slashes, and spaces and
            // underscores are removed. For example, ("My App\\Win_Pos", "Left") gives
            // "MyApp/WinPos/Left". Because of this, names that differ only by spaces or
            // underscores share one entry.
            return (aKey + "/" + aKeyName).Replace("\\", "/").Replace(" ", "").Replace("_", "");
        }

        /// <summary>
        /// Le path du fichier xml
        /// </summary>
        /// <returns></returns>
        public static string FileName()
        {
            // The file sits beside the executable, so its location follows wherever the program is
            // run from.
            return Path.GetDirectoryName(Application.ExecutablePath) + "\\ConfigApp.xml";
        }

        /// <summary>
        /// Lecture d'une valeur dans l'xml
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aKey"></param>
        /// <param name="aKeyName"></param>
        /// <param name="aKeyValue"></param>
        /// <returns></returns>
        public static Object Read(DataType aDataType, string aKey, string aKeyName, object aKeyValue)
        { 
            return Read(FileName(), aDataType, aKey, aKeyName, aKeyValue);
        }

        /// <summary>
        /// Lecture d'une valeur dans l'xml
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aKey"></param>
        /// <param name="aKeyName"></param>
        /// <param name="aKeyValue"></param>
        /// <returns></returns>
        public static Object Read(string _FileName, DataType aDataType, string aKey, string aKeyName, object aKeyValue)
        {
            // This default is returned whenever the setting has no value.
            object _Result = aKeyValue;
            //Ouvrir le fichier
            Xmlconfig _XmlConfig = new Xmlconfig();
            _XmlConfig.CleanUpOnSave = false;
            _XmlConfig.CommitOnUnload = false;
            _XmlConfig.LoadXmlFromFile(_FileName, true);
            // An empty stored value counts as missing. The default is returned and also written
            // back to the file, so a read can add the entry. It also means a string saved as empty
            // is replaced by the default on the next read.
            if (_XmlConfig.Settings[FormatKey(aKey, aKeyName)].Value != "")
                switch (aDataType)
                {
                    case DataType.String:
                        _Result = _XmlConfig.Settings[FormatKey(aKey, aKeyName)].Value;
                        break;
                    case DataType.Int:
                        _Result = _XmlConfig.Settings[FormatKey(aKey, aKeyName)].intValue;
                        break;
                    case DataType.Bool:
                        _Result = _XmlConfig.Settings[FormatKey(aKey, aKeyName)].boolValue;
                        break;
                }
            else
                Write(_FileName, aDataType, aKey, aKeyName, aKeyValue);

            _XmlConfig.Dispose();
            return _Result;
        }

        /// <summary>
        /// Ecriture d'une valeur dans l'xml
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aKey"></param>
        /// <param name="aKeyName"></param>
        /// <param name="aKeyValue"></param>
        /// <returns></returns>
        public static void Write(DataType aDataType, string aKey, string aKeyName, object aKeyValue)
        {
            Write(FileName(), aDataType, aKey, aKeyName, aKeyValue);
        }

        /// <summary>
        /// Ecriture d'une valeur dans l'xml
        /// </summary>
        /// <param name="aDataType"></param>
        /// <param name="aKey"></param>
        /// <param name="aKeyName"></param>
        /// <param name="aKeyValue"></param>
        /// <returns></returns>
        public static void Write(string _FileName, DataType aDataType, string aKey, string aKeyName, object aKeyValue)
        {
            //Ouvrir le fichier
            Xmlconfig _XmlConfig = new Xmlconfig();
            _XmlConfig.CleanUpOnSave = false;
            _XmlConfig.CommitOnUnload = false;
            _XmlConfig.LoadXmlFromFile(_FileName, true);
            switch (aDataType)
            {
                case DataType.String:
                    // Convert.ToString turns null into an empty string, and Read then treats that
                    // as missing.
                    _XmlConfig.Settings[FormatKey(aKey, aKeyName)].Value = Convert.ToString(aKeyValue);
                    break;
                case DataType.Int:
                    // A value that cannot be converted makes Convert throw before anything is
                    // saved.
                    _XmlConfig.Settings[FormatKey(aKey, aKeyName)].intValue = Convert.ToInt32(aKeyValue);
                    break;
                case DataType.Bool:
                    _XmlConfig.Settings[FormatKey(aKey, aKeyName)].boolValue = Convert.ToBoolean(aKeyValue);
                    break;
            }
            _XmlConfig.Save(_FileName);
            _XmlConfig.Dispose();
        }
    }

    public class Value
    {
        /// <summary>
        /// Lecture d'une valeur dans la registry
        /// </summary>
        /// <param name="aKey">Chemin d'accès à la sous-clef</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <param name="aKeyValue">Valeur par défaut si la valeur de la clef est introuvable</param>
        /// <returns></returns>
        public static string Read(string aKey, string aKeyName, string aKeyValue)
        {
            string _Result = aKeyValue;
            if (Source.Type == ConfigType.XmlFile)
            {
                _Result = Convert.ToString(XmlConfig.Read(XmlConfig.DataType.String, aKey, aKeyName, aKeyValue));
            }
            else
            {   
                // In the registry branch, even a read creates the subkey if it is missing.
                if (!Key.Exists(aKey))
                {
                    Key.Create(aKey);
                }

                RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + aKey, true);
                // GetValue returns the supplied default when the named value is absent.
                _Result = Convert.ToString(_RegKey.GetValue(aKeyName, aKeyValue));
                _RegKey.Close();
            }
            return _Result;
        }

        /// <summary>
        /// Lecture d'une valeur dans la registry
        /// </summary>
        /// <param name="aKey">Chemin d'accès à la sous-clef</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <param name="aKeyValue">Valeur par défaut si la valeur de la clef est introuvable</param>
        /// <returns></returns>
        public static int Read(string aKey, string aKeyName, int aKeyValue)
        {
            int _Result = aKeyValue;

            if (Source.Type == ConfigType.XmlFile)
            {
                _Result = Convert.ToInt32(XmlConfig.Read(XmlConfig.DataType.Int, aKey, aKeyName, aKeyValue)); 
            }
            else
            {   
                if (!Key.Exists(aKey))
                {
                    Key.Create(aKey);
                }

                RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + aKey, true);
                // Int writes are stored as numbers. A string value such as "12" is parsed, but
                // text that is not a number makes Convert throw.
                _Result = Convert.ToInt32(_RegKey.GetValue(aKeyName, aKeyValue));
                _RegKey.Close();
            }
            return _Result;

        }

        /// <summary>
        /// Lecture d'une valeur dans la registry
        /// </summary>
        /// <param name="aKey">Chemin d'accès à la sous-clef</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <param name="aKeyValue">Valeur par défaut si la valeur de la clef est introuvable</param>
        /// <returns></returns>
        public static Boolean Read(string aKey, string aKeyName, Boolean aKeyValue)
        {
            Boolean _Result = aKeyValue;

            if (Source.Type == ConfigType.XmlFile)
            {
                _Result = Convert.ToBoolean(XmlConfig.Read(XmlConfig.DataType.Bool, aKey, aKeyName, aKeyValue));
            }
            else
            {
                if (!Key.Exists(aKey))
                {
                    Key.Create(aKey);
                }

                RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + aKey, true);
                // Write(bool) saves the value through SetValue as the text "True" or "False", and
                // Convert.ToBoolean reads that text back. A string stored as anything else makes
                // this throw.
                _Result = Convert.ToBoolean(_RegKey.GetValue(aKeyName, aKeyValue));
                _RegKey.Close();
            }
            return _Result;

        }

        /// <summary>
        /// Ecriture d'une clef dans la registry
        /// </summary>
        /// <param name="aKey">Chemin d'accès à la sous-clef</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <param name="aKeyValue">Valeur de la valeur de la clef</param>
        public static void Write(string aKey, string aKeyName, string aKeyValue)
        {
            if (Source.Type == ConfigType.XmlFile)
            {
                XmlConfig.Write(XmlConfig.DataType.String , aKey, aKeyName, aKeyValue); 
            }
            else
            {
                if (!Key.Exists(aKey))
                {
                    Key.Create(aKey);
                }

                RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + aKey, true);
                _RegKey.SetValue(aKeyName, aKeyValue);
                _RegKey.Close();
            }
        }

        /// <summary>
        /// Ecriture d'une clef dans la registry
        /// </summary>
        /// <param name="aKey">Chemin d'accès à la sous-clef</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <param name="aKeyValue">Valeur de la valeur de la clef</param>
        public static void Write(string aKey, string aKeyName, int aKeyValue)
        {
            if (Source.Type == ConfigType.XmlFile)
            {
                XmlConfig.Write(XmlConfig.DataType.Int, aKey, aKeyName, aKeyValue); 
            }
            else
            {
                if (!Key.Exists(aKey))
                {
                    Key.Create(aKey);
                }

                RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + aKey, true);
                // An int passed to SetValue is stored as a DWORD value.
                _RegKey.SetValue(aKeyName, aKeyValue);
                _RegKey.Close();
            }
        }


        /// <summary>
        /// Ecriture d'une clef dans la registry
        /// </summary>
        /// <param name="aKey">Chemin d'accès à la sous-clef</param>
        /// <param name="aKeyName">Nom de la clef</param>
        /// <param name="aKeyValue">Valeur de la valeur de la clef</param>
        public static void Write(string aKey, string aKeyName, bool aKeyValue)
        {

            if (Source.Type == ConfigType.XmlFile)
            {
                XmlConfig.Write(XmlConfig.DataType.Bool, aKey, aKeyName, aKeyValue); 
            }
            else
            {
                if (!Key.Exists(aKey))
                {
                    Key.Create(aKey);
                }

                RegistryKey _RegKey = Registry.CurrentUser.OpenSubKey("Software\\" + aKey, true);
                _RegKey.SetValue(aKeyName, aKeyValue);
                _RegKey.Close();
            }

        }
    }
}

// Stand-in de System.Management (WMI) : Mono n'implémente pas WMI. Seuls les membres appelés par
// CommonLib.Disk existent : un objet win32_logicaldisk dont la propriété DriveType est lue sur
// System.IO.DriveInfo (mêmes valeurs que WMI : 2 amovible, 3 fixe, 4 réseau, 5 CD...).
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject : IDisposable
    {
        private readonly string Path;
        private readonly Dictionary<string, PropertyData> Values = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        // Chemin de la forme win32_logicaldisk.deviceid="C:"
        public ManagementObject(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Only win32_logicaldisk paths resolve here, with just DeviceID and DriveType; the real
        /// class binds any WMI path and all its properties.
        /// </summary>
        public void Get()
        {
            int _Start = Path.IndexOf('"');
            int _End = Path.LastIndexOf('"');
            if (!Path.StartsWith("win32_logicaldisk.", StringComparison.OrdinalIgnoreCase) || _Start < 0 || _End <= _Start)
                throw new ManagementException("Objet non trouvé : " + Path);
            string _Device = Path.Substring(_Start + 1, _End - _Start - 1).TrimEnd(':');
            DriveInfo _Drive = new DriveInfo(_Device);
            if (!_Drive.RootDirectory.Exists)
                throw new ManagementException("Objet non trouvé : " + Path);
            Values["DeviceID"] = new PropertyData(_Device + ":");
            Values["DriveType"] = new PropertyData((uint)_Drive.DriveType);
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(Values); }
        }

        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        public object Value { get; }

        internal PropertyData(object value)
        {
            Value = value;
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> Values;

        internal PropertyDataCollection(Dictionary<string, PropertyData> values)
        {
            Values = values;
        }

        public PropertyData this[string propertyName]
        {
            get
            {
                if (!Values.TryGetValue(propertyName, out PropertyData _Data))
                    throw new ManagementException("Propriété non trouvée : " + propertyName);
                return _Data;
            }
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}

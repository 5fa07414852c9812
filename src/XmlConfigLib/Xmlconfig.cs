/*
 * Keeps settings in an in-memory XmlDocument whose root starts as an empty Config element and may
 * be replaced by LoadXmlFromFile. Setting objects are path handles that walk the tree only when
 * Value is read or written. Reads never create nodes; writes create every missing element along
 * the path. Save can prune empty elements first, and Dispose writes back to the last file name
 * passed to LoadXmlFromFile when CommitOnUnload is set.
 */
using System;
using System.IO;
using System.Xml;

namespace XmlConfigLib
{
    /// <summary>
    /// Fichier XML de paramètres. Un chemin tel que "HostApp/SoftName" désigne des éléments
    /// imbriqués sous la racine ; la valeur est le texte du dernier élément.
    /// </summary>
    public class Xmlconfig : IDisposable
    {
        private XmlDocument Document = new XmlDocument();
        private string FileName = "";

        // Supprime les paramètres vides à l'enregistrement
        public bool CleanUpOnSave = false;
        // Enregistre le fichier chargé à la libération
        public bool CommitOnUnload = true;

        public Xmlconfig()
        {
            Document.AppendChild(Document.CreateElement("Config"));
        }

        public Setting Settings
        {
            // A new handle on the current root is made on each read, so handles taken before
            // LoadXmlFromFile keep pointing at the replaced root.
            get { return new Setting(Document.DocumentElement); }
        }

        /// <summary>
        /// Charge le fichier ; absent, il est créé vide quand ACreate est vrai.
        /// </summary>
        public bool LoadXmlFromFile(string AFileName, bool ACreate)
        {
            // The name is kept even when the file is absent and false is returned, so Dispose with
            // CommitOnUnload still writes that file.
            FileName = AFileName;
            if (File.Exists(AFileName))
            {
                Document.Load(AFileName);
                return true;
            }
            if (ACreate) Save(AFileName);
            return ACreate;
        }

        public void Save(string AFileName)
        {
            if (CleanUpOnSave) CleanUp(Document.DocumentElement);
            Document.Save(AFileName);
        }

        private static void CleanUp(XmlElement AElement)
        {
            // Children are copied to a list first, because removing from the live ChildNodes
            // collection while iterating it would skip nodes. Descendants are pruned before their
            // parent is tested. Any element with no text anywhere below it is removed, along with
            // its attributes, while the root itself stays.
            foreach (XmlNode _Node in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<XmlNode>(AElement.ChildNodes)))
            {
                XmlElement _Child = _Node as XmlElement;
                if (_Child == null) continue;
                CleanUp(_Child);
                if (_Child.InnerText == "") AElement.RemoveChild(_Child);
            }
        }

        public void Dispose()
        {
            if (CommitOnUnload && FileName != "") Save(FileName);
        }

        /// <summary>
        /// Un paramètre du fichier ; un paramètre absent se lit "" et se crée à l'écriture.
        /// </summary>
        public class Setting
        {
            private XmlElement Parent;
            private string Path;

            internal Setting(XmlElement AParent, string APath = "")
            {
                Parent = AParent;
                Path = APath;
            }

            public Setting this[string APath]
            {
                // Paths concatenate, so Settings["HostApp"]["SoftName"] addresses the same element
                // as Settings["HostApp/SoftName"].
                get { return new Setting(Parent, Path == "" ? APath : Path + "/" + APath); }
            }

            private XmlElement Element(bool ACreate)
            {
                XmlElement _Element = Parent;
                // Empty segments are dropped, so "/a//b" walks a then b, and an empty path returns
                // Parent itself. Each segment is encoded with XmlConvert.EncodeLocalName, so "Soft
                // Name" becomes the element Soft_x0020_Name, and the first child with that name is
                // followed.
                foreach (string _Name in Path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string _LocalName = XmlConvert.EncodeLocalName(_Name);
                    XmlElement _Child = _Element[_LocalName];
                    if (_Child == null)
                    {
                        if (!ACreate) return null;
                        _Child = (XmlElement)_Element.AppendChild(_Element.OwnerDocument.CreateElement(_LocalName));
                    }
                    _Element = _Child;
                }
                return _Element;
            }

            public string Value
            {
                get
                {
                    XmlElement _Element = Element(false);
                    return _Element == null ? "" : _Element.InnerText;
                }
                set { Element(true).InnerText = value; }
            }

            public int intValue
            {
                get
                {
                    // A missing or unparsable value reads as 0, since TryParse sets the out value
                    // to 0 on failure. boolValue likewise reads false; it accepts "true" in any
                    // letter case and writes "True" or "False".
                    int.TryParse(Value, out int _Result);
                    return _Result;
                }
                set { Value = value.ToString(); }
            }

            public bool boolValue
            {
                get
                {
                    bool.TryParse(Value, out bool _Result);
                    return _Result;
                }
                set { Value = value.ToString(); }
            }
        }
    }
}

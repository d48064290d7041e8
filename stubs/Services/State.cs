// Stands in for the framework's StateManager: a named key/value store saved to a file.
// Values are kept in memory from Set until Save, which writes each one as the XML of its
// DataContract serialisation, with its type, to Folder/<name>.xml; a new StateManager of the
// same name reads that file back, and a value is deserialised on its first Get.
// Folder (default: LocalApplicationData/AngryChef) may be set, e.g. by a test; Shared is then
// read again from the new folder on its next use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace AEMobile.Android.GameFramework
{
    public class StateManager
    {
        static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AngryChef");
        static StateManager shared;

        public static string Folder
        {
            get { return folder; }
            set
            {
                folder = value;
                shared = null;
            }
        }

        public static StateManager Shared
        {
            get { return shared ??= new StateManager("Shared"); }
        }

        readonly string path;
        // Values set or already read, and the saved XML (with its type name) of the rest.
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<string, (string Type, string Xml)> saved = new Dictionary<string, (string Type, string Xml)>();

        public StateManager(string name)
        {
            path = Path.Combine(Folder, name + ".xml");
            if (File.Exists(path))
            {
                foreach (var element in XElement.Load(path).Elements("Value"))
                {
                    saved[(string)element.Attribute("Key")] = ((string)element.Attribute("Type"), element.Value);
                }
            }
        }

        public T Get<T>(string key)
        {
            if (!values.TryGetValue(key, out var value))
            {
                if (!saved.TryGetValue(key, out var entry))
                {
                    return default(T);
                }
                var serializer = new DataContractSerializer(Type.GetType(entry.Type) ?? typeof(T));
                using (var reader = XmlReader.Create(new StringReader(entry.Xml)))
                {
                    value = serializer.ReadObject(reader);
                }
                values[key] = value;
            }
            return (T)value;
        }

        public void Set<T>(string key, T value)
        {
            values[key] = value;
        }

        public void Save()
        {
            foreach (var pair in values)
            {
                if (pair.Value == null)
                {
                    saved.Remove(pair.Key);
                    continue;
                }
                var type = pair.Value.GetType();
                var writer = new StringWriter();
                using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    new DataContractSerializer(type).WriteObject(xml, pair.Value);
                }
                saved[pair.Key] = (type.AssemblyQualifiedName, writer.ToString());
            }
            var root = new XElement("State");
            foreach (var pair in saved)
            {
                root.Add(new XElement("Value", new XAttribute("Key", pair.Key), new XAttribute("Type", pair.Value.Type), pair.Value.Xml));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            root.Save(path);
        }
    }
}

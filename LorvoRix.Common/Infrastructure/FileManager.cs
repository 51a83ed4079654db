using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace LorvoRix.Common.Infrastructure
{
    /// <summary>
    /// Writes sites and target configurations as the XML the configuration service reads:
    /// DataContract with preserved object references. The target types a file holds need no
    /// registration here; they are written under their data contract names.
    /// </summary>
    public static class FileManager
    {
        private const int MaxItemsInObjectGraph = 200000;

        public static void SaveSiteToFile(string folder, string fileName, Entities.Site site)
        {
            Save(folder, fileName, site);
        }

        public static void SaveTargetConfiguration(string folder, string fileName, Configuration.TargetConfiguration targetConfiguration)
        {
            Save(folder, fileName, targetConfiguration);
        }

        /// <summary>
        /// Turns a Windows path the code writes into this system's: backslashes become its
        /// separator, and a folder or file name that differs only in case from an existing one is
        /// taken as that one, as on Windows.
        /// </summary>
        public static string GetLocalPath(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            string parent = Path.GetDirectoryName(path);
            if (File.Exists(path) || Directory.Exists(path) || String.IsNullOrEmpty(parent))
            {
                return path;
            }
            parent = GetLocalPath(parent);
            string name = Path.GetFileName(path);
            if (Directory.Exists(parent))
            {
                foreach (string entry in Directory.EnumerateFileSystemEntries(parent))
                {
                    if (String.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
                    {
                        return entry;
                    }
                }
            }
            return Path.Combine(parent, name);
        }

        private static void Save<T>(string folder, string fileName, T graph)
        {
            folder = GetLocalPath(folder);
            Directory.CreateDirectory(folder);

            DataContractSerializerSettings serializerSettings = new DataContractSerializerSettings
            {
                KnownTypes = KnownTypes.GetKnownTypes(),
                MaxItemsInObjectGraph = MaxItemsInObjectGraph,
                PreserveObjectReferences = true,
                DataContractResolver = new ContractNameResolver()
            };
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), serializerSettings);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(folder, fileName), settings))
            {
                serializer.WriteObject(writer, graph);
            }
        }

        /// <summary>
        /// Writes a type the serializer does not know under its data contract name, the name a
        /// reader that knows the type expects.
        /// </summary>
        private class ContractNameResolver : DataContractResolver
        {
            private readonly XmlDictionary _dictionary = new XmlDictionary();

            public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver,
                out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
            {
                if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                {
                    return true;
                }
                XmlQualifiedName contractName = new XsdDataContractExporter().GetSchemaTypeName(type);
                typeName = _dictionary.Add(contractName.Name);
                typeNamespace = _dictionary.Add(contractName.Namespace);
                return true;
            }

            public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
            {
                return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            }
        }
    }
}

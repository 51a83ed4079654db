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

        private static void Save<T>(string folder, string fileName, T graph)
        {
            // The callers write Windows paths; on another system the separators are turned into
            // its own.
            folder = folder.Replace('\\', Path.DirectorySeparatorChar);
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

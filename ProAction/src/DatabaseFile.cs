using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Reads and Saves DBE files: the list of database table schemas.
    /// </summary>
    public class DatabaseFile
    {
        private BinaryFormatter bf;

        public DatabaseFile()
        {
            bf = new BinaryFormatter();
            bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
            bf.Binder = new DatabaseFileBinder();
        }

        public List<DatabaseSchema> ReadFile(string filename)
        {
            using (Stream fRead = File.OpenRead(filename))
            {
                // The cast requires the file's root object to be a list of schemas.
                return (List<DatabaseSchema>)bf.Deserialize(fRead);
            }
        }

        public void SaveFile(string filename, List<DatabaseSchema> list)
        {
            using (Stream fs = File.Create(filename))
            {
                bf.Serialize(fs, list);
            }
        }

        // Only lets the schema, its fields and lists of them be read from a file.
        private sealed class DatabaseFileBinder : SerializationBinder
        {
            private const string ListPrefix = "System.Collections.Generic.List`1[[";

            public override Type BindToType(string assemblyName, string typeName)
            {
                string simpleName = (assemblyName ?? "").Split(',')[0].Trim();
                string ownName = typeof(DatabaseSchema).Assembly.GetName().Name;
                string schema = typeof(DatabaseSchema).FullName;
                string field = typeof(DatabaseField).FullName;

                if (simpleName == ownName && (typeName == schema || typeName == field))
                {
                    return null;
                }
                if (simpleName == "mscorlib" && typeName != null && typeName.StartsWith(ListPrefix, StringComparison.Ordinal))
                {
                    // "List`1[[<type>, <assembly>, ...]]": the element must be one of the two.
                    string[] parts = typeName.Substring(ListPrefix.Length).Split(',');
                    if (parts.Length > 1 && parts[1].Trim().TrimEnd(']') == ownName)
                    {
                        if (parts[0] == schema) return typeof(List<DatabaseSchema>);
                        if (parts[0] == field) return typeof(List<DatabaseField>);
                    }
                }

                throw new SerializationException("Unexpected type in file: " + typeName);
            }
        }
    }
}

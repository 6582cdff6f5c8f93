/*
 * Loads and saves a whole sequence of steps as one binary-formatted List of StepEntity in a file.
 * Each instance owns one BinaryFormatter, set up with simple assembly names and a custom binder.
 * The binder decides which type names found in a file may be turned into types while reading. A
 * read fails with SerializationException when the file names a type outside the program's own
 * assembly, other than a list of its entities.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

namespace ProAction
{
    /// <summary>
    /// Reads and Saves PCEE files.
    /// </summary>
    public class PCEEFile
    {
        // PCEE File -Beware of changes to the format

        // Private objects
        private BinaryFormatter bf;

        public PCEEFile()
        {
            // initialization
            bf = new BinaryFormatter();
            // Simple assembly style means reading does not require the exact assembly version that
            // wrote the file.
            bf.AssemblyFormat = FormatterAssemblyStyle.Simple;
            // Every Deserialize call on this formatter passes its type names through the binder
            // below.
            bf.Binder = new PCEEFileBinder();
        }

        public List<StepEntity> ReadFile(string filename)
        {
            List<StepEntity> entities;

            using (Stream fRead = File.OpenRead(filename))
            {

                // The cast throws InvalidCastException if the file's root object is not a List of
                // StepEntity.
                entities = (List<StepEntity>)bf.Deserialize(fRead);

                fRead.Close();

            }

            return entities;
        }

        public void SaveFile(string filename, List<StepEntity> list)
        {
            using (Stream fs = File.Create(filename))
            {

                bf.Serialize(fs, list);

                fs.Close();

            }
        }

        // Only lets the program's own types and lists of its entities be read from a file.
        private sealed class PCEEFileBinder : SerializationBinder
        {
            private const string ListPrefix = "System.Collections.Generic.List`1[[";

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Keeps only the assembly's simple name before the first comma. A null name
                // becomes empty and matches neither branch below.
                string simpleName = (assemblyName ?? "").Split(',')[0].Trim();
                string ownName = typeof(PCEEFileBinder).Assembly.GetName().Name;

                if (simpleName == ownName)
                {
                    // Returning null lets the formatter resolve types from this assembly by
                    // itself.
                    return null;
                }
                if (simpleName == "mscorlib" && typeName != null &&
                    typeName.StartsWith(ListPrefix, StringComparison.Ordinal) &&
                    typeName.EndsWith("]]", StringComparison.Ordinal))
                {
                    Type element = GetListElementType(typeName, ownName);
                    if (element != null)
                    {
                        return typeof(List<>).MakeGenericType(element);
                    }
                }

                throw new SerializationException("Unexpected type in file: " + typeName);
            }

            // Returns the entity type named as the list's element, or null if it is not one of the program's entities.
            private static Type GetListElementType(string typeName, string ownName)
            {
                // Strips the prefix and the closing ]] to leave the element's qualified name; for
                // example, List`1[[NS.T, Asm]] leaves "NS.T, Asm". Any bracket still left means a
                // nested generic argument, which is refused.
                string inner = typeName.Substring(ListPrefix.Length, typeName.Length - ListPrefix.Length - 2);
                if (inner.IndexOf('[') >= 0 || inner.IndexOf(']') >= 0)
                {
                    return null;
                }

                string[] parts = inner.Split(',');
                // The part after the first comma must be this assembly's simple name, otherwise
                // the list is refused.
                if (parts.Length < 2 || parts[1].Trim() != ownName)
                {
                    return null;
                }

                // The element must name a type in this assembly that is or derives from
                // EntityBase. This covers both StepEntity and the List of EntityBase held inside
                // each step.
                Type element = typeof(PCEEFileBinder).Assembly.GetType(parts[0].Trim(), false);
                if (element == null || !typeof(EntityBase).IsAssignableFrom(element))
                {
                    return null;
                }
                return element;
            }
        }
    }
}

// Stands in for db4o's database file: a compact format of its own, written by walking the
// stored objects' fields by reflection (the stored classes need not be [Serializable]).
namespace Db4objects.Db4o.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Layout: "DB4S", version, the type table (assembly-qualified name and the keys of the stored
    /// fields), the object table (type and array length or -1 per object id), the root ids, then
    /// each object's content in id order. Each value starts with a tag: null, reference, string,
    /// primitive (its TypeCode), TimeSpan, Guid, enum, struct (fields inline) or Type. Arrays keep
    /// their elements, dictionaries their entries, other objects their fields.
    /// </summary>
    internal static class ObjectFile
    {
        private const string Magic = "DB4S";
        private const int Version = 1;
        private const byte Null = 0, Ref = 1, EnumTag = 2, StructTag = 17, StringTag = 18, TimeSpanTag = 19, GuidTag = 20, TypeTag = 21;

        internal static void Write(Stream stream, IEnumerable<object> roots, Func<FieldInfo, bool> isTransient)
        {
            new Writer(isTransient).Write(stream, roots);
        }

        internal static List<object> Read(Stream stream)
        {
            return new Reader().Read(stream);
        }

        internal static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return field;
                }
            }
        }

        internal static bool IsDictionary(Type type)
        {
            return typeof(IDictionary).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>
        /// Strings, Types and value types are stored as values; other objects by reference.
        /// </summary>
        internal static bool IsValue(object value)
        {
            return value is string || value is Type || value is Delegate || value.GetType().IsValueType;
        }

        private static string Key(FieldInfo field)
        {
            return field.DeclaringType.Name + "." + field.Name;
        }

        private class Writer
        {
            private readonly Func<FieldInfo, bool> isTransient;
            private readonly List<Type> types = new List<Type>();
            private readonly List<FieldInfo[]> typeFields = new List<FieldInfo[]>();
            private readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
            private readonly List<object> objects = new List<object>();
            private readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceComparer.Instance);
            private readonly BinaryWriter body = new BinaryWriter(new MemoryStream());

            internal Writer(Func<FieldInfo, bool> isTransient)
            {
                this.isTransient = isTransient;
            }

            internal void Write(Stream stream, IEnumerable<object> roots)
            {
                int[] rootIds = roots.Select(ObjectId).ToArray();
                for (int i = 0; i < objects.Count; i++)
                {
                    WriteContent(objects[i]);
                }
                BinaryWriter w = new BinaryWriter(stream);
                w.Write(Magic.ToCharArray());
                w.Write(Version);
                w.Write(types.Count);
                for (int i = 0; i < types.Count; i++)
                {
                    w.Write(types[i].AssemblyQualifiedName);
                    w.Write(typeFields[i].Length);
                    foreach (FieldInfo field in typeFields[i])
                    {
                        w.Write(Key(field));
                    }
                }
                w.Write(objects.Count);
                foreach (object obj in objects)
                {
                    w.Write(TypeId(obj.GetType()));
                    w.Write(obj is Array ? ((Array)obj).Length : -1);
                }
                w.Write(rootIds.Length);
                foreach (int id in rootIds)
                {
                    w.Write(id);
                }
                w.Flush();
                ((MemoryStream)body.BaseStream).WriteTo(stream);
            }

            private int TypeId(Type type)
            {
                int id;
                if (!typeIds.TryGetValue(type, out id))
                {
                    id = types.Count;
                    types.Add(type);
                    typeIds[type] = id;
                    bool hasFields = !type.IsArray && !type.IsEnum && !IsDictionary(type);
                    typeFields.Add(hasFields ? AllFields(type).Where(f => !isTransient(f)).ToArray() : new FieldInfo[0]);
                }
                return id;
            }

            private int ObjectId(object obj)
            {
                int id;
                if (!ids.TryGetValue(obj, out id))
                {
                    // db4o stores multidimensional arrays; this format takes only one-dimensional
                    // ones.
                    if (obj is Array && ((Array)obj).Rank != 1)
                    {
                        throw new NotSupportedException("Only one-dimensional arrays can be stored: " + obj.GetType());
                    }
                    id = objects.Count;
                    objects.Add(obj);
                    ids[obj] = id;
                    TypeId(obj.GetType());
                }
                return id;
            }

            private void WriteContent(object obj)
            {
                if (obj is Array)
                {
                    foreach (object item in (Array)obj)
                    {
                        WriteValue(item);
                    }
                }
                else if (IsDictionary(obj.GetType()))
                {
                    IDictionary dictionary = (IDictionary)obj;
                    body.Write(dictionary.Count);
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        WriteValue(entry.Key);
                        WriteValue(entry.Value);
                    }
                }
                else
                {
                    WriteFields(obj);
                }
            }

            private void WriteFields(object obj)
            {
                foreach (FieldInfo field in typeFields[TypeId(obj.GetType())])
                {
                    WriteValue(field.GetValue(obj));
                }
            }

            private void WriteValue(object value)
            {
                if (value == null || value is Delegate || value is IntPtr || value is UIntPtr)
                {
                    body.Write(Null);
                    return;
                }
                Type type = value.GetType();
                TypeCode code = Type.GetTypeCode(type);
                if (type.IsEnum)
                {
                    body.Write(EnumTag);
                    body.Write(TypeId(type));
                    WriteValue(Convert.ChangeType(value, Enum.GetUnderlyingType(type)));
                    return;
                }
                if (code != TypeCode.Object && code != TypeCode.DBNull)
                {
                    body.Write((byte)code);
                }
                switch (code)
                {
                    case TypeCode.Boolean: body.Write((bool)value); break;
                    case TypeCode.Char: body.Write((char)value); break;
                    case TypeCode.SByte: body.Write((sbyte)value); break;
                    case TypeCode.Byte: body.Write((byte)value); break;
                    case TypeCode.Int16: body.Write((short)value); break;
                    case TypeCode.UInt16: body.Write((ushort)value); break;
                    case TypeCode.Int32: body.Write((int)value); break;
                    case TypeCode.UInt32: body.Write((uint)value); break;
                    case TypeCode.Int64: body.Write((long)value); break;
                    case TypeCode.UInt64: body.Write((ulong)value); break;
                    case TypeCode.Single: body.Write((float)value); break;
                    case TypeCode.Double: body.Write((double)value); break;
                    case TypeCode.Decimal: body.Write((decimal)value); break;
                    case TypeCode.DateTime: body.Write(((DateTime)value).ToBinary()); break;
                    case TypeCode.String: body.Write((string)value); break;
                    default:
                        if (value is TimeSpan)
                        {
                            body.Write(TimeSpanTag);
                            body.Write(((TimeSpan)value).Ticks);
                        }
                        else if (value is Guid)
                        {
                            body.Write(GuidTag);
                            body.Write(((Guid)value).ToByteArray());
                        }
                        else if (value is Type)
                        {
                            body.Write(TypeTag);
                            body.Write(((Type)value).AssemblyQualifiedName);
                        }
                        else if (type.IsValueType)
                        {
                            body.Write(StructTag);
                            body.Write(TypeId(type));
                            WriteFields(value);
                        }
                        else
                        {
                            body.Write(Ref);
                            body.Write(ObjectId(value));
                        }
                        break;
                }
            }
        }

        private class Reader
        {
            private readonly List<Type> types = new List<Type>();
            private readonly List<FieldInfo[]> typeFields = new List<FieldInfo[]>();
            private object[] objects;
            private BinaryReader r;

            internal List<object> Read(Stream stream)
            {
                r = new BinaryReader(stream);
                if (new string(r.ReadChars(4)) != Magic || r.ReadInt32() != Version)
                {
                    throw new IOException("Not a database file of this format");
                }
                int typeCount = r.ReadInt32();
                for (int i = 0; i < typeCount; i++)
                {
                    Type type = ResolveType(r.ReadString());
                    Dictionary<string, FieldInfo> current = new Dictionary<string, FieldInfo>();
                    foreach (FieldInfo field in AllFields(type))
                    {
                        current[Key(field)] = field;
                    }
                    FieldInfo[] fields = new FieldInfo[r.ReadInt32()];
                    for (int j = 0; j < fields.Length; j++)
                    {
                        current.TryGetValue(r.ReadString(), out fields[j]);
                    }
                    types.Add(type);
                    typeFields.Add(fields);
                }
                objects = new object[r.ReadInt32()];
                for (int i = 0; i < objects.Length; i++)
                {
                    Type type = types[r.ReadInt32()];
                    int length = r.ReadInt32();
                    objects[i] = type.IsArray ? Array.CreateInstance(type.GetElementType(), length)
                        : IsDictionary(type) ? Activator.CreateInstance(type, true)
                        : FormatterServices.GetUninitializedObject(type);
                }
                List<int> rootIds = new List<int>();
                for (int i = r.ReadInt32(); i > 0; i--)
                {
                    rootIds.Add(r.ReadInt32());
                }
                // Entries go into the dictionaries last, once the keys are complete.
                List<Action> entries = new List<Action>();
                foreach (object obj in objects)
                {
                    if (obj is Array)
                    {
                        Array array = (Array)obj;
                        for (int j = 0; j < array.Length; j++)
                        {
                            array.SetValue(ReadValue(), j);
                        }
                    }
                    else if (IsDictionary(obj.GetType()))
                    {
                        for (int j = r.ReadInt32(); j > 0; j--)
                        {
                            object key = ReadValue(), value = ReadValue();
                            entries.Add(() => ((IDictionary)obj)[key] = value);
                        }
                    }
                    else
                    {
                        ReadFields(obj);
                    }
                }
                entries.ForEach(add => add());
                return rootIds.Select(id => objects[id]).ToList();
            }

            private static Type ResolveType(string name)
            {
                // Assemblies are matched by simple name, so a rebuilt assembly still reads old files.
                return Type.GetType(name, an => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == an.Name) ?? Assembly.Load(an), null, true);
            }

            private void ReadFields(object obj)
            {
                foreach (FieldInfo field in typeFields[types.IndexOf(obj.GetType())])
                {
                    object value = ReadValue();
                    if (field != null)
                    {
                        field.SetValue(obj, value);
                    }
                }
            }

            private object ReadValue()
            {
                byte tag = r.ReadByte();
                switch (tag)
                {
                    case Null: return null;
                    case Ref: return objects[r.ReadInt32()];
                    case EnumTag:
                        Type enumType = types[r.ReadInt32()];
                        return Enum.ToObject(enumType, ReadValue());
                    case StructTag:
                        object value = FormatterServices.GetUninitializedObject(types[r.ReadInt32()]);
                        ReadFields(value);
                        return value;
                    case TimeSpanTag: return new TimeSpan(r.ReadInt64());
                    case GuidTag: return new Guid(r.ReadBytes(16));
                    case TypeTag: return ResolveType(r.ReadString());
                }
                switch ((TypeCode)tag)
                {
                    case TypeCode.Boolean: return r.ReadBoolean();
                    case TypeCode.Char: return r.ReadChar();
                    case TypeCode.SByte: return r.ReadSByte();
                    case TypeCode.Byte: return r.ReadByte();
                    case TypeCode.Int16: return r.ReadInt16();
                    case TypeCode.UInt16: return r.ReadUInt16();
                    case TypeCode.Int32: return r.ReadInt32();
                    case TypeCode.UInt32: return r.ReadUInt32();
                    case TypeCode.Int64: return r.ReadInt64();
                    case TypeCode.UInt64: return r.ReadUInt64();
                    case TypeCode.Single: return r.ReadSingle();
                    case TypeCode.Double: return r.ReadDouble();
                    case TypeCode.Decimal: return r.ReadDecimal();
                    case TypeCode.DateTime: return DateTime.FromBinary(r.ReadInt64());
                    case TypeCode.String: return r.ReadString();
                }
                throw new IOException("Unknown value tag " + tag);
            }
        }

        /// <summary>
        /// Compares objects by reference, so equal but distinct objects keep their own ids.
        /// </summary>
        internal class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }

            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Alvero.Trader.Data;
using SearchOption = Alvero.Trader.Data.SearchOption;

namespace Alvero.TickerPlant.File
{
    /// <summary>
    /// One symbol's elements kept in DateTime order (equal times in the order added). The file
    /// holds the element type's name, then records: 0 and an element for Add, 1, the time and an
    /// element for Update. Flush appends the records made since the last Flush; reading replays them.
    /// </summary>
    public class FileSeries
    {
        private const byte AddRecord = 0;
        private const byte UpdateRecord = 1;

        private DataFile file;
        private string name;
        private List<ISeriesObject> items;
        private ISeriesObject prototype;
        private MemoryStream pending = new MemoryStream();
        private BinaryWriter writer;

        internal FileSeries(DataFile file, string name)
        {
            this.file = file;
            this.name = name;
            writer = new BinaryWriter(pending);
        }

        public string Name { get { return name; } internal set { name = value; } }

        /// <summary>
        /// Time of the last element; DateTime.MinValue when the series is empty.
        /// </summary>
        public DateTime LastDateTime
        {
            get { return Items.Count == 0 ? DateTime.MinValue : Items[Items.Count - 1].DateTime; }
        }

        public ISeriesObject this[int index] { get { return Copy(Items[index]); } }

        public ISeriesObject this[DateTime dateTime] { get { return this[dateTime, SearchOption.Exact]; } }

        /// <summary>
        /// The element IndexOf finds, or null.
        /// </summary>
        public ISeriesObject this[DateTime dateTime, SearchOption option]
        {
            get
            {
                int index = IndexOf(dateTime, option);
                return index == -1 ? null : this[index];
            }
        }

        private List<ISeriesObject> Items
        {
            get
            {
                if (items == null) Load();
                return items;
            }
        }

        public void Add(ISeriesObject obj)
        {
            obj = Copy(obj);
            Items.Insert(After(obj.DateTime), obj);
            Record(AddRecord, obj);
            obj.WriteTo(writer);
        }

        /// <summary>
        /// Replaces the element at dateTime (the last one when several share it).
        /// </summary>
        public void Update(DateTime dateTime, ISeriesObject obj)
        {
            obj = Copy(obj);
            Items[IndexOf(dateTime)] = obj;
            Record(UpdateRecord, obj);
            writer.Write(dateTime.Ticks);
            obj.WriteTo(writer);
        }

        public bool Contains(DateTime dateTime)
        {
            return IndexOf(dateTime) != -1;
        }

        public int IndexOf(DateTime dateTime)
        {
            return IndexOf(dateTime, SearchOption.Exact);
        }

        /// <summary>
        /// Exact: the last element at dateTime; Prev: the last at or before it; Next: the first at or
        /// after it. -1 when there is none.
        /// </summary>
        public int IndexOf(DateTime dateTime, SearchOption option)
        {
            int after = After(dateTime);
            switch (option)
            {
                case SearchOption.Prev:
                    return after - 1;
                case SearchOption.Next:
                    int first = Bound(dateTime, false);
                    return first < Items.Count ? first : -1;
                default:
                    return after > 0 && Items[after - 1].DateTime == dateTime ? after - 1 : -1;
            }
        }

        public ISeriesObject[] GetArray()
        {
            return GetArray(0, Items.Count - 1);
        }

        /// <summary>
        /// The elements from start to end, both included.
        /// </summary>
        public ISeriesObject[] GetArray(DateTime start, DateTime end)
        {
            return GetArray(Bound(start, false), After(end) - 1);
        }

        /// <summary>
        /// The elements at the indexes from start to end, both included.
        /// </summary>
        public ISeriesObject[] GetArray(int start, int end)
        {
            List<ISeriesObject> range = Items.GetRange(start, Math.Max(end - start + 1, 0));
            return range.ConvertAll(Copy).ToArray();
        }

        /// <summary>
        /// Appends the records made since the last Flush to the file.
        /// </summary>
        public void Flush()
        {
            if (pending.Length == 0) return;
            using (FileStream fs = new FileStream(file.PathOf(name), FileMode.Append, FileAccess.Write))
            {
                pending.WriteTo(fs);
            }
            pending.SetLength(0);
        }

        internal void Unload()
        {
            items = null;
        }

        /// <summary>
        /// Writes the file anew with one Add record per element.
        /// </summary>
        internal void Rewrite()
        {
            List<ISeriesObject> all = Items;
            pending.SetLength(0);
            if (prototype != null) writer.Write(TypeName(prototype));
            foreach (ISeriesObject obj in all)
            {
                writer.Write(AddRecord);
                obj.WriteTo(writer);
            }
            System.IO.File.Create(file.PathOf(name)).Close();
            Flush();
        }

        private int After(DateTime dateTime)
        {
            return Bound(dateTime, true);
        }

        /// <summary>
        /// Index of the first element at or after dateTime, or only after it when skipEqual.
        /// </summary>
        private int Bound(DateTime dateTime, bool skipEqual)
        {
            int low = 0, high = Items.Count;
            while (low < high)
            {
                int mid = (low + high) / 2;
                DateTime at = Items[mid].DateTime;
                if (at < dateTime || (skipEqual && at == dateTime)) low = mid + 1; else high = mid;
            }
            return low;
        }

        private void Record(byte kind, ISeriesObject obj)
        {
            if (prototype == null)
            {
                prototype = obj;
                writer.Write(TypeName(obj));
            }
            writer.Write(kind);
        }

        private void Load()
        {
            items = new List<ISeriesObject>();
            using (BinaryReader reader = new BinaryReader(new MemoryStream(System.IO.File.ReadAllBytes(file.PathOf(name)))))
            {
                if (reader.BaseStream.Length == 0) return;
                prototype = (ISeriesObject)Activator.CreateInstance(Type.GetType(reader.ReadString(), true));
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    byte kind = reader.ReadByte();
                    DateTime key = kind == UpdateRecord ? new DateTime(reader.ReadInt64()) : DateTime.MinValue;
                    ISeriesObject obj = prototype.NewInstance();
                    obj.ReadFrom(reader);
                    if (kind == UpdateRecord) items[IndexOf(key)] = obj; else items.Insert(After(obj.DateTime), obj);
                }
            }
        }

        private static string TypeName(ISeriesObject obj)
        {
            return obj.GetType().FullName + ", " + obj.GetType().Assembly.GetName().Name;
        }

        private static ISeriesObject Copy(ISeriesObject obj)
        {
            return (ISeriesObject)obj.Clone();
        }
    }
}

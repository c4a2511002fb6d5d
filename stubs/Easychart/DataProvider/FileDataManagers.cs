// Stands in for Easychart.Finance.DataProvider's BinaryDataManager and YahooCSVDataManager, which load a symbol's bars from files.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Easychart.Finance.DataProvider
{
    /// <summary>Bars from "&lt;code&gt;" files of doubles: per bar open, high, low, close, volume, date.</summary>
    public class BinaryDataManager : DataManagerBase
    {
        public override IDataProvider GetData(string code, int count)
        {
            double[] all;
            using (BinaryReader r = new BinaryReader(File.OpenRead(code)))
                all = Enumerable.Range(0, (int)(r.BaseStream.Length / 8)).Select(i => r.ReadDouble()).ToArray();
            CommonDataProvider d = new CommonDataProvider(this);
            d.LoadBinary(Enumerable.Range(0, 6).Select(c => Enumerable.Range(0, all.Length / 6).Select(b => all[b * 6 + c]).ToArray()).ToArray());
            return d;
        }
    }

    /// <summary>Bars from "&lt;folder&gt;/&lt;code&gt;&lt;ext&gt;" in the Date,Open,High,Low,Close,Volume CSV layout, newest first.</summary>
    public class YahooCSVDataManager : DataManagerBase
    {
        private readonly string folder, ext;

        public YahooCSVDataManager(string folder, string ext)
        {
            this.folder = folder;
            this.ext = ext;
        }

        public override IDataProvider GetData(string code, int count)
        {
            string[][] rows = File.ReadAllLines(Path.Combine(folder, code + ext)).Skip(1).Where(l => l.Trim() != "").Select(l => l.Split(',')).Reverse().ToArray();
            Func<int, double[]> col = c => rows.Select(r => double.Parse(r[c], CultureInfo.InvariantCulture)).ToArray();
            CommonDataProvider d = new CommonDataProvider(this);
            d.LoadBinary(new[] { col(1), col(2), col(3), col(4), col(5), rows.Select(r => DateTime.Parse(r[0], CultureInfo.InvariantCulture).ToOADate()).ToArray() });
            return d;
        }
    }
}

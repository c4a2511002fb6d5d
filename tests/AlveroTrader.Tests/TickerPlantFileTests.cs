/*
 * Tests for a folder-backed store that keeps one FileSeries per symbol. Each test writes daily
 * bars or trades, closes the DataFile, reopens it from the same folder and checks what persisted:
 * order, lookups and edits. The constructor creates a fresh folder and Dispose deletes it
 * recursively, so tests never share files. The first test covers date ordering, range reads and
 * search options; the second covers equal timestamps, rename, removal and defragmenting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvero.TickerPlant.File;
using Alvero.Trader.Data;
using Xunit;
using SearchOption = Alvero.Trader.Data.SearchOption;

namespace AlveroTrader.Tests
{
    // The per-symbol history store, used the way 010's TickerPlantServer uses it.
    public class TickerPlantFileTests : IDisposable
    {
        /// <summary>
        /// The Guid in the name keeps concurrent test instances in separate folders.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "tp-" + Guid.NewGuid().ToString("N"));

        public TickerPlantFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static Daily Bar(int day, double close)
        {
            // Every price is derived from close, so checking Close alone identifies which bar came
            // back.
            return new Daily { Date = new DateTime(2014, 3, day), Open = close - 1, High = close + 1, Low = close - 2, Close = close };
        }

        private static DateTime At(int day)
        {
            return new DateTime(2014, 3, day);
        }

        [Fact]
        public void DailyBarsAreKeptInDateOrderAndSurviveReopening()
        {
            DataFile db = new DataFile("Daily", folder);
            FileSeries fs = db.Series.Add("AGL");
            // The bars are added as days 5, 3, 10, 7 with closes 50, 30, 100, 70, yet the reads
            // expect day order 3, 5, 7, 10, so Add must place each bar by date.
            foreach (int day in new[] { 5, 3, 10, 7 }) fs.Add(Bar(day, day * 10));
            fs.Flush();
            // This replaces the day-7 close of 70 with 75.
            fs.Update(At(7), Bar(7, 75));   // left unflushed: Close writes it
            db.Close();

            db = new DataFile("Daily", folder);
            fs = db.Series["AGL"];
            Assert.Equal(new[] { "AGL" }, db.Series.Select(s => s.Name));
            Assert.Equal(new[] { 30.0, 50, 75, 100 }, fs.GetArray().Select(o => ((Daily)o).Close));
            Assert.Equal(At(10), fs.LastDateTime);
            Assert.Equal(new[] { 50.0, 75 }, fs.GetArray(At(4), At(7)).Select(o => ((Daily)o).Close));
            // Index 2 is day 7, so the read starts at the 75 bar.
            Assert.Equal(new[] { 75.0, 100 }, fs.GetArray(2, 3).Select(o => ((Daily)o).Close));

            // Day 6 has no bar: Exact gives -1, Prev falls back to day 5 at index 1, and Next
            // moves on to day 7 at index 2.
            Assert.Equal(-1, fs.IndexOf(At(6), SearchOption.Exact));
            Assert.Equal(2, fs.IndexOf(At(7), SearchOption.Equal));
            Assert.Equal(1, fs.IndexOf(At(6), SearchOption.Prev));
            Assert.Equal(2, fs.IndexOf(At(6), SearchOption.Next));
            // Prev before the first bar and Next after the last both give -1.
            Assert.Equal(-1, fs.IndexOf(At(2), SearchOption.Prev));
            Assert.Equal(-1, fs.IndexOf(At(11), SearchOption.Next));
            Assert.Equal(50, ((Daily)fs[At(6), SearchOption.Prev]).Close);
            Assert.Null(fs[At(6)]);

            // A caller changing what it read (LoadDailyBars fills zero prices) leaves the store as it was.
            ((Daily)fs[0]).Close = 1;
            Assert.Equal(30, ((Daily)fs[At(3)]).Close);
        }

        [Fact]
        public void TicksRenameRemoveAndDefragmentKeepTheSeriesOnDisk()
        {
            DateTime t = new DateTime(2014, 3, 4, 10, 0, 0);
            DataFile db = new DataFile("Tick", folder);
            FileSeries fs = db.Series.Add("OLD");
            fs.Add(new Trade(t, 1, 100));
            fs.Add(new Trade(t.AddSeconds(5), 3, 300));
            // The expected prices 1, 2, 4 require this tie to follow the earlier trade at t and to
            // precede the t+5 trade.
            fs.Add(new Trade(t, 2, 200));      // same time: after the first
            fs.Flush();
            // The t+5 trade's price changes from 3 to 4.
            fs.Update(t.AddSeconds(5), new Trade(t.AddSeconds(5), 4, 400));
            fs.Flush();
            db.Series.Add("GONE").Add(new Trade(t, 9, 9));
            db.Series.Rename("OLD", "NEW");
            db.Series.Remove("GONE");
            // Removing a name that was never added must not throw.
            db.Series.Remove("NEVER");

            List<string> events = new List<string>();
            db.SeriesDefragmentStarted += a => events.Add("start " + a.Series.Name);
            db.SeriesDefragmentFinished += a => events.Add("end " + a.Series.Name);
            // The series file is named after the series, with the DataFile's name as its
            // extension.
            long before = new FileInfo(Path.Combine(folder, "NEW.Tick")).Length;
            db.Defragment();
            // Only NEW raises events, because GONE was removed and OLD was renamed.
            Assert.Equal(new[] { "start NEW", "end NEW" }, events);
            Assert.True(new FileInfo(Path.Combine(folder, "NEW.Tick")).Length < before);
            db.Close();

            db = new DataFile("Tick", folder);
            Assert.False(db.Series.Contains("OLD"));
            Assert.False(db.Series.Contains("GONE"));
            fs = db.Series["NEW"];
            Assert.Equal(new[] { 1.0, 2, 4 }, fs.GetArray().Select(o => ((Trade)o).Price));
            // With two trades at t, the default lookup must return index 1, the later one.
            Assert.Equal(1, fs.IndexOf(t));
            Assert.Equal(2, fs.IndexOf(fs.LastDateTime));
        }
    }
}

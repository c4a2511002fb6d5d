using System;
using System.IO;
using System.Linq;
using Easychart.Finance;
using Easychart.Finance.DataProvider;
using FML.Custom;
using FML.Scan;
using Xunit;

namespace AlveroTrader.Tests
{
    // The FML formulas on small bar series; expected values are worked out by hand from each
    // formula's definition (EMA over N: Y = (2X + (N-1)Y')/(N+1) from the first close).
    public class FormulaTests
    {
        private static CommonDataProvider Bars(double[] o, double[] h, double[] l, double[] c)
        {
            CommonDataProvider dp = new CommonDataProvider(null);
            dp.LoadBinary(new double[][] { o, h, l, c, new double[c.Length], new double[c.Length] });
            return dp;
        }

        private static CommonDataProvider Closes(params double[] c)
        {
            return Bars(c, c, c, c);
        }

        private static double[][] Run(FormulaBase f, IDataProvider dp)
        {
            return f.Run(dp).Datas.Select(d => d.Data).ToArray();
        }

        private static int[] Fired(double[] line)
        {
            return Enumerable.Range(0, line.Length).Where(i => line[i] == 1).ToArray();
        }

        // EMA(C,3) of 10 11 12 11 9 11 is 10 10.5 11.25 11.125 10.0625 10.53125.
        private static readonly CommonDataProvider rising = Closes(10, 11, 12, 11, 9, 11);

        [Fact]
        public void EmacFlagsClosesAboveTheEmaAndIsLessInvertsIt()
        {
            EMAC f = new EMAC();
            Assert.Equal(new[] { 14.0, 0 }, new[] { f.N, f.ISLESS });
            f.N = 3;
            Assert.Equal(new double[] { 0, 1, 1, 0, 0, 1 }, Run(f, rising)[0]);
            f.ISLESS = 1;
            Assert.Equal(new double[] { 1, 0, 0, 1, 1, 0 }, Run(f, rising)[0]);
        }

        [Fact]
        public void CemaMarksTheBarsWhereTheCloseCrossesTheEma()
        {
            double[][] lines = Run(new CEMA { N = 3 }, rising);
            Assert.Equal(new[] { 1, 5 }, Fired(lines[0]));
            Assert.Equal(new[] { 3 }, Fired(lines[1]));
        }

        [Fact]
        public void MacComparesTheCloseWithItsMovingAverage()
        {
            // MA(C,3) has no value on the first two bars, then 11, 11.33, 10.67, 10.33.
            Assert.Equal(new double[] { 0, 0, 1, 0, 0, 1 }, Run(new MAC { N = 3 }, rising)[0]);
        }

        [Fact]
        public void AtrStatAndAtrDistFollowTheTrailingStop()
        {
            // True ranges 2 2 4 2 2.5 2; MA over 2: - 2 3 3 2.25 2.25; EMA over 3: - 2 2.5 2.75 2.5 2.375.
            // The stop starts at 11-2 = 9, trails up to 9.5, holds at 9.5 when the close dips to 11,
            // turns above the close 9 at 9+2.5 = 11.5 and trails down to 9+2.375.
            double[] c = { 10, 11, 12, 11, 9, 9 };
            CommonDataProvider dp = Bars(c, new[] { 11, 12, 14, 12, 10.5, 10 }, new[] { 9, 10, 10, 10, 8.5, 8 }, c);
            Assert.Equal(new double[] { 0, 0, 0, 0, 1, 1 }, Run(new AtrStat { NATR = 2, NEMA = 3, FACTOR = 1 }, dp)[0]);
            double[] dist = Run(new AtrDist { NATR = 2, NEMA = 3, FACTOR = 1 }, dp)[0];
            double[] expected = { double.NaN, -2 / 11.0, -2.5 / 12, -1.5 / 11, 2.5 / 9, 2.375 / 9 };
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], dist[i], 9);
        }

        [Fact]
        public void CandlePatternsFireOnTheirOwnBars()
        {
            // Dragonfly doji, gravestone doji, filled black, hollow red, and a bar with equal shadows.
            CommonDataProvider dp = Bars(new double[] { 100, 100, 100, 100, 100 }, new[] { 100.2, 105, 100, 110, 104 },
                new double[] { 95, 99.8, 90, 100, 97 }, new[] { 100.2, 99.8, 90, 110, 101 });
            FormulaBase[] patterns = { new DDoji(), new GDoji(), new FBC(), new HRC(), new Hammer(), new Shooting() };
            int[][] fired = patterns.Select(p => Fired(Run(p, dp)[0])).ToArray();
            Assert.Equal(new[] { new[] { 0 }, new[] { 1 }, new[] { 2 }, new[] { 3 }, new[] { 0 }, new[] { 1 } }, fired);
        }

        [Fact]
        public void SdMacdTakesOnlyCrossesTheTrendLineAgreesWith()
        {
            // With 1 and 2 bar EMAs the trend line is C - EMA(C,2): 0 3.33 -0.56 0.05 -1.88 -2.63 -1.21 0.26 -0.08,
            // its EMA over 9: 0 0.67 0.42 0.35 -0.10 -0.61 -0.73 -0.53 -0.44. The up-cross on bar 3 and the
            // down-cross on bar 8 go against the trend line and are dropped.
            CommonDataProvider dp = Closes(10, 20, 15, 15.7, 10, 4, 3, 5, 4.5);
            Assert.Equal(new[] { 1, 7 }, Fired(Run(new SDMACDL { TRADESHORT = 1, TRADELONG = 2, TRENDSHORT = 1, TRENDLONG = 2 }, dp)[0]));
            Assert.Equal(new[] { 2, 4 }, Fired(Run(new SDMACDS { TRADESHORT = 1, TRADELONG = 2, TRENDSHORT = 1, TRENDLONG = 2 }, dp)[0]));
        }

        [Fact]
        public void StochasticsFlagTheirBands()
        {
            // Three flat bars, then rising bars close 0.2 under the high and falling ones 0.2 over the low.
            double[] c = { 10, 10, 10, 8, 6, 9, 12, 11, 9, 10, 13, 10, 13, 14, 16, 14, 15, 14, 11, 9, 6, 9, 12 };
            double[] h = c.Select((x, i) => i < 3 ? x : x > c[i - 1] ? x + 0.2 : x + 1.8).ToArray();
            double[] l = c.Select((x, i) => i < 3 ? x : x > c[i - 1] ? x - 1.8 : x - 0.2).ToArray();
            CommonDataProvider dp = Bars(c, h, l, c);

            // 10-bar K (MA 3): 82.5 -> 72.3 on bar 8 below the falling EMA(21) < EMA(50), 11.8 -> 30.8 on bar 22 above it.
            double[][] st10 = Run(new SDStoch10(), dp);
            Assert.Equal(new[] { new[] { 22 }, new[] { 8 } }, st10.Select(Fired));
            // RSI (SMA 3,1) 15.9 9.0 and stochastic MA 12.5 3.2 on bars 19-20; 71.2/80.6 and 75.2/95.2 on bars 13-14.
            double[][] rsi = Run(new SDStochRSI(), dp);
            Assert.Equal(new[] { new[] { 19, 20 }, new[] { 13, 14 } }, rsi.Select(Fired));
            // K 3.2 -> 23.2 crosses D 15.8 -> 13.0 on bar 21; K 95.2 -> 78.8 falls under D 81.9 -> 83.1 on bar 15.
            double[][] cross = Run(new SDStochSigCross(), dp);
            Assert.Equal(new[] { new[] { 21 }, new[] { 15 } }, cross.Select(Fired));
            // The flat start has no range: it divides by 1, giving 0 (under BOT) on bars 1-2.
            double[][] slow = Run(new SlowSTO { N = 3, M1 = 2 }, dp);
            Assert.Equal(new[] { new[] { 6, 7, 13, 14, 22 }, new[] { 1, 2, 3, 4, 18, 19, 20 } }, slow.Select(Fired));
        }

        [Fact]
        public void LowerCHalvesTheCloseAndTestReturnsIt()
        {
            Assert.Equal(new[] { 5, 3.5 }, Run(new LowerC(), Closes(10, 7))[0]);
            Assert.Equal(new double[] { 10, 7 }, Run(new Test(), Closes(10, 7))[0]);
        }

        [Fact]
        public void PluginManagerLoadsTheFormulaAssembliesOfAFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string dll in new[] { typeof(LowerC).Assembly.Location, typeof(EMAC).Assembly.Location })
                File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll)));

            PluginManager.Load(folder);

            string[] names = FormulaBase.GetAllFormulas().Select(f => f.FullName).ToArray();
            Assert.Contains("FML.Custom.LowerC", names);
            Assert.Contains("FML.Scan.SlowSTO", names);
            FormulaBase emac = FormulaBase.GetFormulaByName("Scan.EMAC");
            Assert.Equal("FML.Scan.EMAC", emac.FullName);
            Assert.Equal("FML.Custom.LowerC", FormulaBase.GetFormulaByName(new LowerC().DisplayName).FullName);
            Assert.Null(FormulaBase.GetFormulaByName("Scan.Missing"));
        }
    }
}

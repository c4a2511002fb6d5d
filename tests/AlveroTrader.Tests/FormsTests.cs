using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;
using Alvero.Trader.Framework.Controls;
using Alvero.Trader.Framework.Forms;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;
using DevExpress.XtraEditors;
using Xunit;

namespace AlveroTrader.Tests
{
    // Jobs J06, J07, J09, J10, J14: the settings, connect, updater, layout and backup windows of
    // parts 008 and 009, run on the test thread with its message queue pumped.
    [Collection("Managers")]
    public class FormsTests
    {
        private static readonly string StartupPath = Application.StartupPath;

        /// <summary>Pumps the window messages until the condition holds (at most 20 s).</summary>
        private static void Pump(Func<bool> condition)
        {
            for (int i = 0; i < 1000 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Click(Control form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>Sets a property of the object a settings grid shows, as the grid's editor does.</summary>
        private static void Edit(object shown, string property, object value)
        {
            TypeDescriptor.GetProperties(shown)[property].SetValue(shown, value);
        }

        private static void ReadSettings(string file, Action<SerializationReader> read)
        {
            using (FileStream fs = File.OpenRead(PathSettings.SettingsPath + file))
            using (SerializationReader reader = new SerializationReader(fs, false))
                while (fs.Position < fs.Length)
                    read(reader);
        }

        [Fact]
        public void SettingsOkWritesAppAndChartSettingsThatReadBackChanged()
        {
            GridAppearances.Init(DefaultAppSettings.GridLook);
            using (frmSettings form = new frmSettings(AppFlavour.Telnedor))
            {
                form.Show();
                var nav = Find<DevExpress.XtraNavBar.NavBarControl>(form, "navBarControl1");
                object app = nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Select(i => i.Tag).OfType<DefaultAppSettingsWrapper>().Single();
                object chart = nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Select(i => i.Tag).OfType<DefaultChartSettingsWrapper>().Single();
                Edit(app, "NewsForDays", 17m);
                Edit(chart, "EODRepeat", 7);
                Click(form, "btnSave");
            }
            DefaultAppSettings.NewsDays = 1;
            DefaultChartSettings.EODRepeat = 1;
            ReadSettings("AppSettings.alvero", DefaultAppSettings.Read);
            ReadSettings("settings.alvero", DefaultChartSettings.Read);
            Assert.Equal(17, DefaultAppSettings.NewsDays);
            Assert.Equal(7, DefaultChartSettings.EODRepeat);
        }

        [Fact]
        public void BackedUpSettingsAreBroughtBackByRestore()
        {
            UpdatesManager.GetUpdateList(); // started by the program before any backup
            string data = StartupPath + "\\Data\\";
            if (!Directory.Exists(data)) Directory.CreateDirectory(data);
            File.WriteAllText(data + "settings.alvero", "chart before");
            File.WriteAllText(data + "AppSettings.alvero", "app before");
            string backup = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sfzip");
            Invoke("BackupSettingFiles", backup);
            File.WriteAllText(data + "settings.alvero", "chart changed");
            File.WriteAllText(data + "AppSettings.alvero", "app changed");

            Invoke("RestoreSettingFiles", backup);

            Assert.Equal("chart before", File.ReadAllText(data + "settings.alvero"));
            Assert.Equal("app before", File.ReadAllText(data + "AppSettings.alvero"));
            File.Delete(backup);
            File.Delete(data + "settings.alvero");
            File.Delete(data + "AppSettings.alvero");
        }

        /// <summary>The file-named step behind the ribbon's backup and restore, past the file dialog.</summary>
        private static void Invoke(string method, string file)
        {
            typeof(Utilities).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string) }, null).Invoke(null, new object[] { file });
        }

        [Fact]
        public void LogFileIsZippedUnderItsOwnName()
        {
            string log = Path.Combine(Path.GetTempPath(), "b11-" + Guid.NewGuid().ToString("N") + ".log");
            File.WriteAllText(log, "log line");
            string zip = log + ".zip";

            Assert.True(Utilities.ZipLogFiles(log, zip));

            using (ZipArchive archive = ZipFile.OpenRead(zip))
                Assert.Equal(Path.GetFileName(log), archive.Entries.Single().FullName);
            File.Delete(log);
            File.Delete(zip);
        }

        [Fact]
        public void LayoutIsRenamedAndDeletedWithItsCompanionFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "layouts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Morning.xml"), "<layout/>");
            File.WriteAllText(Path.Combine(dir, "Morning_grid.xml"), "<grid/>");
            File.WriteAllText(Path.Combine(dir, "Mornings_x.xml"), "<other/>");

            Utilities.RenameLayout(Path.Combine(dir, "Morning.xml"), Path.Combine(dir, "Evening.xml"));
            Assert.True(File.Exists(Path.Combine(dir, "Evening_grid.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "Mornings_x.xml")));

            Utilities.DeleteCurrentLayout(Path.Combine(dir, "Evening.xml"));
            Assert.Equal(new[] { "Mornings_x.xml" }, Directory.GetFiles(dir).Select(Path.GetFileName).ToArray());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StockSearchFindsAnInstrumentByName()
        {
            TestExchange exchange = new TestExchange(112);
            InstrumentManager.AddProvider(exchange);
            exchange.Define(new Instrument { Symbol = "B11SRCH", Name = "Searchable Holdings", Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "MINING" });
            Pump(() => InstrumentManager.GetInstrument("B11SRCH") != null);

            using (frmStockSearch form = new frmStockSearch())
            {
                DragObjectClass opened = null;
                form.OnFormDoubleClick += o => opened = o;
                form.Show();
                StockSearchControl search = (StockSearchControl)form.Controls[0];
                search.Controls.OfType<TextEdit>().Single().Text = "searchable";

                Assert.Equal("B11SRCH", search.Results.Single().Symbol);
            }
        }
    }
}

/*
 * Drives the settings, connection, login, updater, stock search, layout and backup features on the
 * test thread, finding controls by name and pumping the message queue until asynchronous work
 * finishes. Where a file dialog would stand in the way, the private static step behind it is
 * called by reflection, and ProviderManager's private store is reached the same way to remove the
 * provider these tests add. The tests write into the shared stores, the settings folder and the
 * startup folder, then delete what they made; the Managers collection keeps them from running
 * alongside other tests of the same static managers.
 */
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
using Alvero.Provider.MarketData;
using Alvero.Trader.Data.Common;
using Alvero.Trader.Data.WatchList;
using DevExpress.XtraEditors;
using FeedServer;
using MTOM_Library.MtomWebService;
using UpdateServer;
using Xceed.Compression;
using Xunit;

namespace AlveroTrader.Tests
{
    // The settings, connect, updater, layout and backup windows of
    // parts 008 and 009, run on the test thread with its message queue pumped.
    [Collection("Managers")]
    public class FormsTests
    {
        /// <summary>
        /// Read once; every file path under the program folder below starts from it.
        /// </summary>
        private static readonly string StartupPath = Application.StartupPath;

        /// <summary>Pumps the window messages until the condition holds (at most 20 s).</summary>
        private static void Pump(Func<bool> condition)
        {
            // Each pass pumps the queue and then sleeps, so timers and posted callbacks get to run
            // between checks; the final Assert checks the condition once more.
            for (int i = 0; i < 1000 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all descendants; Single throws unless exactly one control has the name, and
            // the cast throws if that control is of another type.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Click(Control form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>Sets a property of the object a settings grid shows, as the grid's editor does.</summary>
        private static void Edit(object shown, string property, object value)
        {
            // Going through the type descriptor uses the same property descriptors the grid uses;
            // the indexer gives null for an unknown name, so a misspelt property fails here.
            TypeDescriptor.GetProperties(shown)[property].SetValue(shown, value);
        }

        private static void ReadSettings(string file, Action<SerializationReader> read)
        {
            // Each call of read consumes one stored record, and the loop keeps calling it until
            // the stream's position reaches its end.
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
                // The two settings objects are the Tags of the navigation items, and each wrapper
                // type must occur exactly once.
                object app = nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Select(i => i.Tag).OfType<DefaultAppSettingsWrapper>().Single();
                object chart = nav.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Select(i => i.Tag).OfType<DefaultChartSettingsWrapper>().Single();
                // The value types match the wrapped properties: a decimal for the news days and an
                // int for the repeat.
                Edit(app, "NewsForDays", 17m);
                Edit(chart, "EODRepeat", 7);
                // Save writes both settings files, and the form is then disposed by using.
                Click(form, "btnSave");
            }
            // The statics are reset to 1 before reading back, so 17 and 7 can only have come from
            // the files.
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
            // The settings files live in the Data folder under the startup path, which is created
            // when absent.
            string data = StartupPath + "\\Data\\";
            if (!Directory.Exists(data)) Directory.CreateDirectory(data);
            File.WriteAllText(data + "settings.alvero", "chart before");
            File.WriteAllText(data + "AppSettings.alvero", "app before");
            string backup = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sfzip");
            // Backup, then overwrite, then restore: both files must come back with their earlier
            // text.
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

        [Fact]
        public void BackedUpWatchListDeletedIsBroughtBackByRestore()
        {
            string backup = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdzip");
            // Kept so that finally can reopen the stores in the folder they were using before.
            string collectionFolder = dBSettings.DBPersonalPath;
            // The personal stores where the program keeps them (the Managers collection keeps them in its own folder).
            OpenPersonalStoresIn(StartupPath + "\\data\\Personal\\");
            try
            {
                // The watch list is saved, backed up, deleted and restored; after the check it is
                // deleted again so the store keeps no leftover.
                WatchListsManager.Save(new Watchlist("Bank Shares", "Banks", DateTime.Today));
                Invoke("BackupPersonalData", backup);
                WatchListsManager.DeleteWatchList(WatchListsManager.GetWatchList("Bank Shares"));

                Invoke("RestorePersonalData", backup);

                Watchlist restored = WatchListsManager.GetWatchList("Bank Shares");
                Assert.NotNull(restored);
                WatchListsManager.DeleteWatchList(restored);
            }
            finally
            {
                OpenPersonalStoresIn(collectionFolder);
                File.Delete(backup);
            }
        }

        private static void OpenPersonalStoresIn(string folder)
        {
            // All three stores close before the path changes and reopen after it, so each reopen
            // reads from the new folder.
            WatchListsManager.Close();
            PortfoliosManager.Close();
            AlertsManager.Close();
            dBSettings.DBPersonalPath = folder;
            WatchListsManager.Open();
            PortfoliosManager.Open();
            AlertsManager.Open();
        }

        /// <summary>The file-named step behind the ribbon's backup and restore, past the file dialog.</summary>
        private static void Invoke(string method, string file)
        {
            // Looked up by name among the non-public static methods taking one string; the call
            // passes the file name a dialog would have returned.
            typeof(Utilities).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string) }, null).Invoke(null, new object[] { file });
        }

        [Fact]
        public void LogFileIsZippedUnderItsOwnName()
        {
            string log = Path.Combine(Path.GetTempPath(), "email-logs-" + Guid.NewGuid().ToString("N") + ".log");
            File.WriteAllText(log, "log line");
            string zip = log + ".zip";

            // The archive's single entry is named by the log's bare file name, with no folder
            // part.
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
            // "Mornings_x.xml" shares the "Morning" prefix without being a companion file, so
            // rename and delete must both leave it alone.
            File.WriteAllText(Path.Combine(dir, "Mornings_x.xml"), "<other/>");

            // Renaming moves the companion "Morning_grid.xml" to "Evening_grid.xml" along with the
            // layout itself.
            Utilities.RenameLayout(Path.Combine(dir, "Morning.xml"), Path.Combine(dir, "Evening.xml"));
            Assert.True(File.Exists(Path.Combine(dir, "Evening_grid.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "Mornings_x.xml")));

            // Deleting removes "Evening.xml" and "Evening_grid.xml", leaving only the unrelated
            // file.
            Utilities.DeleteCurrentLayout(Path.Combine(dir, "Evening.xml"));
            Assert.Equal(new[] { "Mornings_x.xml" }, Directory.GetFiles(dir).Select(Path.GetFileName).ToArray());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StockSearchFindsAnInstrumentByName()
        {
            TestExchange exchange = new TestExchange(112);
            InstrumentManager.AddProvider(exchange);
            exchange.Define(new Instrument { Symbol = "FTSRCH", Name = "Searchable Holdings", Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "FTFIND" });
            // The instrument is defined on a test exchange, and the test waits until
            // InstrumentManager knows it.
            Pump(() => InstrumentManager.GetInstrument("FTSRCH") != null);

            using (frmStockSearch form = new frmStockSearch())
            {
                DragObjectClass opened = null;
                form.OnFormDoubleClick += o => opened = o;
                form.Show();
                StockSearchControl search = (StockSearchControl)form.Controls[0];
                // The lower-case text must find "Searchable Holdings", so the name match ignores
                // case, and exactly one result is expected.
                search.Controls.OfType<TextEdit>().Single().Text = "searchable";

                Assert.Equal("FTSRCH", search.Results.Single().Symbol);
            }
        }
        private static MDProvider MarketDataProvider()
        {
            // Provider slot 0 is reused when it already holds an MDProvider; otherwise a new one
            // is added.
            MDProvider md = ProviderManager.GetProvider(0) as MDProvider;
            if (md == null)
            {
                md = new MDProvider();
                ProviderManager.AddProvider(md);
            }
            return md;
        }

        /// <summary>Takes provider 0 out of the store again: the managers tests add their own.</summary>
        private static void ForgetMarketDataProvider()
        {
            // The store is ProviderManager's private db4o container: the stored providers are
            // deleted and the change committed, then slot 0 leaves the in-memory list so a later
            // Init cannot bring it back.
            var db = (Db4objects.Db4o.IObjectContainer)typeof(ProviderManager).GetField("db", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (MDProvider stored in db.Query<MDProvider>())
                db.Delete(stored);
            db.Commit();
            ProviderManager.Providers.Remove(0);
        }

        [Fact]
        public void ConnectionSettingsOkSavesTheEditedProviderThroughProviderManager()
        {
            MDProvider md = MarketDataProvider();
            using (frmSingleConnectSettings form = new frmSingleConnectSettings())
            {
                form.Show();
                var list = Find<CheckedListBoxControl>(form, "clbProviders");
                // Selects the list entry whose wrapper holds md, so that the property grid shows
                // that provider.
                list.SelectedIndex = Enumerable.Range(0, list.Items.Count).Single(i => ((ListBoxWrap)list.Items[i].Value).Obj == md);
                Edit(Find<DevExpress.DXperience.Demos.XtraPropertyGrid>(form, "Properties").PropertyGrid.SelectedObject, "Password", "feed-pw");
                Click(form, "btnOK");
            }
            // Init reloads the providers from the store, so the password read back proves that OK
            // saved it.
            ProviderManager.Init();
            Assert.Equal("feed-pw", ProviderManager.GetProvider(0).Password);
            ForgetMarketDataProvider();
        }

        [Fact]
        public void SingleLoginFileOpensWithItsPasswordOnlyAndConnectsTheProvidersItLists()
        {
            string usersFile = Path.GetTempFileName();
            File.WriteAllLines(usersFile, new[] { "SN-1001" });
            // The server reads its allowed serial numbers from the users file; port 0 lets it take
            // a free port, and md is then pointed at that port on loopback.
            MarketDataServer server = new MarketDataServer(0, usersFile);
            server.Start();
            MDProvider md = MarketDataProvider();
            md.ServerAddress = "127.0.0.1";
            md.Port = server.Port;
            ProviderManager.SerialNumber = "SN-1001";
            string file = StartupPath + "\\dirofile.dft";
            try
            {
                using (frmProviderSingleLogin form = new frmProviderSingleLogin())
                {
                    // The login file is encrypted by the form's own EncryptString with the
                    // password the test types later, so it is written inside the using, once the
                    // form exists.
                    File.WriteAllText(file, form.EncryptString(LicenseManagerV2.SerialNumber + "|,,0,1", "secret"));
                    // As Main handles it: the file goes, then the listed providers connect.
                    form.onProviderSingleLogin += list => { File.Delete(file); ProviderManager.ConnectAllProviders(list); };
                    form.Show();
                    // A wrong password must show the error text and leave the provider
                    // unconnected.
                    Find<TextEdit>(form, "tbPassword").Text = "wrong";
                    Click(form, "btnConnectAll");
                    Assert.Equal("Incorrect Password", Find<LabelControl>(form, "lbErrorMess").Text);
                    Assert.False(md.IsConnected);

                    Find<TextEdit>(form, "tbPassword").Text = "secret";
                    // With the right password the form raises onProviderSingleLogin, whose handler
                    // deletes the file and connects the listed providers; the connection completes
                    // asynchronously, hence the Pump.
                    Click(form, "btnConnectAll");
                }
                Pump(() => ProviderManager.IsMarketDataConnected(0));
                Assert.False(File.Exists(file));
            }
            finally
            {
                // Cleanup runs even on failure: disconnect, drop the provider from store and list,
                // stop the server and delete the users file.
                ProviderManager.DisconnectProvider(0);
                ForgetMarketDataProvider();
                server.Stop();
                File.Delete(usersFile);
            }
        }

        /// <summary>
        /// Posts to the message queue of the thread that made it. Under Mono every
        /// WindowsFormsSynchronizationContext posts through one control, made on the thread that made
        /// the process's first control: in the whole suite another test's thread, which nobody pumps.
        /// </summary>
        internal sealed class ThisThreadContext : SynchronizationContext
        {
            /// <summary>
            /// CreateControl gives the control its handle on the thread that constructs the
            /// context, so BeginInvoke queues each post to that thread's messages.
            /// </summary>
            private readonly Control marshal = new Control();

            public ThisThreadContext() { marshal.CreateControl(); }

            /// <summary>
            /// Only Post is overridden; Send keeps the base behaviour of running the callback at
            /// once on the caller's thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => marshal.BeginInvoke(d, state);
        }

        [Fact]
        public void UpgradeIsListedDownloadedFromTheUpdateServiceAndInstalled()
        {
            string served = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            // The served folder holds an upgrade folder with uptool.zip, which contains a
            // 70000-byte file, and a notes file starting "Version 2".
            Directory.CreateDirectory(Path.Combine(served, "upgrade"));
            string content = Path.Combine(served, "upgraded.txt");
            File.WriteAllText(content, new string('u', 70000));
            using (ZipArchive zip = ZipFile.Open(Path.Combine(served, "upgrade", "uptool.zip"), ZipArchiveMode.Create))
                zip.CreateEntryFromFile(content, "upgraded.txt");
            File.WriteAllText(Path.Combine(served, "upgrade", "notes.txt"), "Version 2");
            // FreePort supplies the port the service listens on; the service is disposed when the
            // using ends.
            int port = FreePort();
            string installed = Path.Combine(StartupPath, "upgraded.txt");
            using (new UpdateService(served, port))
            {
                MTOM.ServiceUrl = "http://127.0.0.1:" + port + "/MTOM.asmx";
                // The program's UI thread: the updater's workers report back through its message queue.
                // The form's controls would install Mono's shared context over it: keep them from it.
                SynchronizationContext testContext = SynchronizationContext.Current;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new ThisThreadContext());
                frmUpdater form = new frmUpdater(true, LicenseManagerV2.SerialNumber, false);
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                bool clicked = false;
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                // Acts as the user: clicks Download once it is enabled and the form is visible,
                // closes the "Application Upgraded" message, and closes the form when the upgrade
                // completes or after 60 seconds.
                user.Tick += (sender, e) =>
                {
                    // The user starts the download once the upgrade is listed, then confirms the closing message.
                    Button download = Find<Button>(form, "btnDownload");
                    if (!clicked && download.Enabled && form.Visible)
                    {
                        clicked = true;
                        download.PerformClick();
                    }
                    // The open forms are copied with ToList first, because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Application Upgraded").ToList())
                        open.Close();
                    if (form.UpgradeComplete || watch.Elapsed.TotalSeconds > 60)
                        form.Close();
                };
                user.Start();
                // ShowDialog runs its own message loop on this thread; the timer and the workers'
                // posts run inside it until the timer closes the form.
                form.ShowDialog();
                user.Dispose();
                SynchronizationContext.SetSynchronizationContext(testContext);
                WindowsFormsSynchronizationContext.AutoInstall = true;
                Assert.True(form.UpgradeComplete);
            }
            // The zipped file has been installed into the startup folder with its full 70000
            // bytes, and the notes file has been copied beside it.
            Assert.Equal(70000, new FileInfo(installed).Length);
            Assert.StartsWith("Version 2", File.ReadAllText(Path.Combine(StartupPath, "notes.txt")));
            File.Delete(installed);
            File.Delete(Path.Combine(StartupPath, "notes.txt"));
            File.Delete(PathSettings.UpdatePath + "uptool.zip");
            Directory.Delete(served, true);
        }

        private static int FreePort()
        {
            // Binding to port 0 makes the system choose a free loopback port; the listener is
            // stopped at once so the port is released for the service.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void DownloadedInstrumentActionFileIsImportedWithoutShowingTheUpdater()
        {
            TestExchange exchange = new TestExchange(113);
            InstrumentManager.AddProvider(exchange);
            exchange.Define(new Instrument { Symbol = "FTDEL", Name = "Delisted Holdings", Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "FTGONE" });
            Pump(() => InstrumentManager.GetInstrument("FTDEL") != null);
            // The action file is named by today's date with the .iacti extension and written
            // compressed into the update folder, where DoDataBaseUpdate looks it up by that name.
            string name = DateTime.Today.ToString("yyyy-MM-dd") + ".iacti";
            using (BinaryWriter writer = new BinaryWriter(new CompressedStream(File.Create(PathSettings.UpdatePath + name))))
            {
                InstrumentActions actions = new InstrumentActions();
                // A listing of a spread, with its leg, comes first.
                Instrument spread = new Instrument { Symbol = "FTSPRD", Name = "Spread", AssetClass = AssetClass.FuturesSpread, Legs = new System.Collections.Generic.List<Leg> { new Leg { Side = Side.Buy, RatioQty = 1, Instrument = new Instrument { Symbol = "FTLEG" } } } };
                // The actions are listed in order: the spread listing with its single leg, then
                // the delisting matched by instrument name.
                actions.Actions = new System.Collections.Generic.List<InstrumentActionData> { new InstrumentActionData { Action = InstrumentAction.NewListing, Data = new NewListing { Instrument = spread } }, new InstrumentActionData { Action = InstrumentAction.Delist, Data = new DelistInstrument { InstrumentName = "Delisted Holdings" } } };
                actions.Write(writer);
            }

            // The import runs straight through DoDataBaseUpdate without showing the updater form.
            new frmUpdater().DoDataBaseUpdate(name);

            Assert.Null(InstrumentManager.GetInstrument("FTDEL"));
        }

        [Fact]
        public void RenameOfAnInstrumentWithoutTicksCompletesWithoutAMessage()
        {
            TestExchange exchange = new TestExchange(118);
            InstrumentManager.AddProvider(exchange);
            // A fresh five-character id keeps the old and new symbols and names unique across
            // runs.
            string id = Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
            exchange.Define(new Instrument { Symbol = "O" + id, Name = "Old " + id, Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "BNK" });
            Pump(() => InstrumentManager.GetInstrument("O" + id) != null);
            string name = DateTime.Today.ToString("yyyy-MM-dd") + ".iacti";
            using (BinaryWriter writer = new BinaryWriter(new CompressedStream(File.Create(PathSettings.UpdatePath + name))))
            {
                InstrumentActions actions = new InstrumentActions();
                actions.Actions = new System.Collections.Generic.List<InstrumentActionData> { new InstrumentActionData { Action = InstrumentAction.Rename, Data = new RenameInstrument { OldName = "Old " + id, Instrument = new Instrument { Symbol = "N" + id, Name = "New " + id } } } };
                actions.Write(writer);
            }

            // MessageBoxes captures the text of any message box shown during the import; the
            // rename must complete with none.
            using (QuotesTradingTests.MessageBoxes boxes = new QuotesTradingTests.MessageBoxes())
            {
                new frmUpdater().DoDataBaseUpdate(name);
                Assert.Empty(boxes.Texts);
            }
            Assert.NotNull(InstrumentManager.GetInstrument("N" + id));
            // The rename is stored: the next start still knows the new symbol.
            InstrumentManager.Close();
            InstrumentManager.Open();
            Assert.NotNull(InstrumentManager.GetInstrument("N" + id));
            // The renamed symbol is removed from the bar database as cleanup.
            BarTickManager.Database.RemoveSymbol("N" + id);
        }
    }
}

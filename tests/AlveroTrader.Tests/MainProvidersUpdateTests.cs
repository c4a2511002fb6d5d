/*
 * Runs the main window's provider and update features against local services. Each test gets fresh
 * fixture state from the constructor: a private settings folder, a changed licence service URL and
 * a locally registered serial, an UpdateService serving a temp folder with serials and provider
 * addresses, a synchronization context that answers through this thread's message queue, and an
 * unstarted Main whose providers were loaded after earlier trading providers were forgotten. A 50
 * ms forms timer applies the replaceable user action to every open form, which answers modal
 * dialogs while the code under test waits. The tests call Main's private handlers by reflection
 * and pump messages until the asynchronous answers arrive, and Dispose undoes the set-up in a
 * matching order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alvero.Telnedor.Provider.Current;
using Alvero.Trader.Framework;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using CDI.AlertPOP;
using DevExpress.XtraEditors;
using TelnedorServer;
using UpdateServer;
using Xunit;

namespace AlveroTrader.Tests
{
    // From the main window: reset connection settings and the first-run set-up through the
    // provider-settings web service, the provider status-bar popup against the trading server, and the
    // start-up update check. Behind the licence: a serial registered locally (the licence service refuses
    // it), the program's providers made by Main.LoadProviders, the update stand-in at the program's default address.
    [Collection("Managers")]
    public class MainProvidersUpdateTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The same serial is registered locally and written to the served serials.txt.
        /// </summary>
        private const string Serial = "DRB-17000-00000-0000-0000";
        /// <summary>
        /// PathSettings keeps the settings folder in a private static field, so it is swapped by
        /// reflection.
        /// </summary>
        private static readonly FieldInfo SettingsFolder = typeof(PathSettings).GetField("settingsPath", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly string Settings = Path.Combine(Path.GetTempPath(), "alvero-provider-settings") + "/";
        /// <summary>
        /// These three values are captured when the fixture is built and restored in Dispose.
        /// </summary>
        private readonly object hostFolder = SettingsFolder.GetValue(null);
        private readonly string licenceUrl = LicenseManagerV2.LicenseServiceUrl;
        private readonly SynchronizationContext testContext = SynchronizationContext.Current;
        /// <summary>
        /// Unique per test instance, and deleted recursively in Dispose.
        /// </summary>
        private readonly string served = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
        private readonly UpdateService service;
        private readonly Main main;
        /// <summary>
        /// A forms timer ticks only while this thread processes messages, which happens inside
        /// DoEvents, the Pump loops and modal dialog loops.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        // What the user does to each open window, while modal dialogs wait.
        private Action<Form> user = form => { };

        public MainProvidersUpdateTests()
        {
            // A settings folder of its own (see FrameworkStartTests), kept: managers made meanwhile keep paths in it.
            SettingsFolder.SetValue(null, Settings);
            // Restored from licenceUrl in Dispose.
            LicenseManagerV2.LicenseServiceUrl = "http://127.0.0.1:1/";
            LicenseManagerV2.RegisterUser(new RegistrationInfo { Name = "Ann Lee", SerialNumber = Serial });
            // The served folder holds an upgrade folder, serials.txt and providers.txt, whose
            // lines are id, address, port; the reset tests expect provider 108 to take the port
            // written on its line.
            Directory.CreateDirectory(Path.Combine(served, "upgrade"));
            File.WriteAllText(Path.Combine(served, "serials.txt"), Serial);
            File.WriteAllLines(Path.Combine(served, "providers.txt"), new[] { "108,127.0.0.1,9108", "103,127.0.0.1,9103" });
            service = new UpdateService(served, 8082);
            // Web-service answers come back through this thread's own message queue (see FormsTests).
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new FormsTests.ThisThreadContext());
            main = FrameworkStartTests.UnstartedMain(true);
            // Stored and registered trading providers are cleared before LoadProviders, so the
            // providers it makes are the ones registered under ids 103 and 108.
            ForgetTradingProviders();
            Call("LoadProviders");
            timer.Tick += delegate
            {
                // ToList copies the open forms because the user action may close one, which would
                // change OpenForms while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    user(form);
            };
            timer.Start();
        }

        public void Dispose()
        {
            // The timer stops first so the user action no longer runs against forms being torn
            // down.
            timer.Dispose();
            main.Dispose();
            ForgetTradingProviders();
            SynchronizationContext.SetSynchronizationContext(testContext);
            WindowsFormsSynchronizationContext.AutoInstall = true;
            service.Dispose();
            LicenseManagerV2.ResetLicense();
            // The settings file is deleted while SettingsPath still points at the private folder;
            // restoring the folder first would delete from the host's folder instead.
            File.Delete(PathSettings.SettingsPath + "AppSettings.alvero");
            LicenseManagerV2.LicenseServiceUrl = licenceUrl;
            SettingsFolder.SetValue(null, hostFolder);
            Directory.Delete(served, true);
        }

        private object Call(string method, params object[] args)
        {
            // GetMethod looks up by name alone and throws AmbiguousMatchException if the name is
            // overloaded.
            return typeof(Main).GetMethod(method, Any).Invoke(main, args);
        }

        internal static void ForgetTradingProviders()
        {
            // Every TelnedorProvider stored in ProviderManager's db4o container is deleted and
            // committed, so an Init cannot bring back settings from an earlier test.
            var db = (Db4objects.Db4o.IObjectContainer)typeof(ProviderManager).GetField("db", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (TelnedorProvider stored in db.Query<TelnedorProvider>())
                db.Delete(stored);
            db.Commit();
            // The managers the program's providers were added to keep them by id: a later provider of the same id would not reach them.
            foreach (Type manager in new[] { typeof(ProviderManager), typeof(OrderManager), typeof(InstrumentManager), typeof(FuturesAccountManager), typeof(BarTickManager), typeof(SENSManager) })
                if (manager.GetField("providers", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) is System.Collections.IDictionary providers)
                {
                    // The keys are cast to byte because a boxed int never equals a boxed byte, so
                    // Remove(103) would not match.
                    providers.Remove((byte)103);
                    providers.Remove((byte)108);
                }
        }

        [Fact]
        public void ResetConnectionSettingsTakesTheProvidersAddressesFromTheService()
        {
            // Answers the reset prompt with Yes.
            user = form => { if (form.GetType().Name == "MessageBoxForm") form.DialogResult = DialogResult.Yes; };
            Call("iResetProviders_ItemClick", null, null);
            // The service's answer arrives asynchronously, so messages are pumped until both ports
            // match providers.txt.
            QuotesTradingTests.Pump(() => ProviderManager.GetProvider(108).Port == 9108 && ProviderManager.GetProvider(103).Port == 9103);

            // Init reloads the providers from the store, so these assertions show the new
            // addresses were saved and not only held in memory.
            ProviderManager.Init();
            Assert.Equal("127.0.0.1", ProviderManager.GetProvider(108).ServerAddress);
            Assert.Equal(9103, ProviderManager.GetProvider(103).Port);
        }

        // As Program.Main starts it: the splash first (the process's first control, on a thread of its own
        // that ends with it), then the main window; the service's answer comes back through Mono's context.
        [Fact]
        public void ResetConnectionSettingsAfterTheSplashTakesTheProvidersAddresses()
        {
            // The instruments store beside the program is opened by the new process.
            InstrumentManager.Close();
            try
            {
                // Returns what ResetAfterTheSplash stores under "result" in the new domain.
                Assert.Equal(9108, FrameworkStartTests.InNewProgramDomain(ResetAfterTheSplash));
            }
            finally
            {
                // Reopened even when the assertion fails, so later tests still have the store.
                InstrumentManager.Open();
            }
        }

        private static void ResetAfterTheSplash()
        {
            Splasher.Show();
            Splasher.Fadeout();
            // Waits up to 500 × 10 ms, about 5 seconds, for the splash form to close.
            for (int i = 0; i < 500 && Application.OpenForms.Count > 0; i++)
                Thread.Sleep(10);
            // The new domain has its own statics, so the private settings folder is set again
            // here.
            SettingsFolder.SetValue(null, Settings);
            InstrumentManager.Init();
            ProviderManager.Init();
            Main main = FrameworkStartTests.UnstartedMain(true);
            MainPagesLayoutsTests.Call(main, "LoadProviders");
            // The same Yes answer to the reset prompt; the fixture's timer and user action do not
            // exist in this domain.
            FrameworkStartTests.User(form => { if (form.GetType().Name == "MessageBoxForm") form.DialogResult = DialogResult.Yes; });
            MainPagesLayoutsTests.Click(main, "iResetProviders_ItemClick");
            // Pumps messages for up to 1000 × 10 ms, about 10 seconds, until provider 108 has the
            // served port.
            for (int i = 0; i < 1000 && ProviderManager.GetProvider(108).Port != 9108; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            AppDomain.CurrentDomain.SetData("result", ProviderManager.GetProvider(108).Port);
        }

        [Fact]
        public void FirstRunSetUpSavesTheProvidersAddressesAndClearsTheFirstSetUp()
        {
            // Kept so the finally block can restore it for other tests.
            bool first = DefaultAppSettings.ProversFirstSetup;
            DefaultAppSettings.ProversFirstSetup = true;
            bool wizard = false;
            // The set-up wizard follows; the user closes it.
            user = form => { if (form is Alvero.Trader.Framework.Forms.frmSingleConnectSetup) { wizard = true; form.Close(); } };
            try
            {
                // Main_Shown is called directly with the first-setup flag set, which leads to the
                // set-up wizard.
                Call("Main_Shown", main, EventArgs.Empty);
                // Waits until the user action has seen the wizard and closed it.
                QuotesTradingTests.Pump(() => wizard);

                Assert.False(DefaultAppSettings.ProversFirstSetup);
                // Setting the flag true again and reloading the settings gives false, which shows
                // that the cleared value was written to disk.
                DefaultAppSettings.ProversFirstSetup = true;
                Call("LoadDefaultAppSettings");
                Assert.False(DefaultAppSettings.ProversFirstSetup);
                ProviderManager.Init();
                Assert.Equal(9108, ProviderManager.GetProvider(108).Port);
            }
            finally
            {
                DefaultAppSettings.ProversFirstSetup = first;
            }
        }

        [Fact]
        public void FirstRunSetUpSavesTheTypedUserToTheProviderItNames()
        {
            // Kept to be written back after OK, together with a saved state of false.
            string password = SingleLoginManager.LoadProviderPassword(103);
            // Its first step names the FIN connection: the program's ALMELIO provider.
            using (var setup = new Alvero.Trader.Framework.Forms.frmSingleConnectSetup())
            {
                setup.Show();
                setup.Controls.Find("tbUsername", true).Single().Text = "fin-user";
                setup.Controls.Find("tbPassword", true).Single().Text = "fin-pass";
                ((SimpleButton)setup.Controls.Find("btnOk", true).Single()).PerformClick();
            }
            SingleLoginManager.SaveProviderPasswordAndState(103, password, false);

            ProviderManager.Init();
            // The provider id is 100 plus the ALMELIO exchange value, the id the wizard's first
            // step writes the user to.
            Assert.Equal("fin-user", ProviderManager.GetProvider(100 + (int)Alvero.Trader.Data.Exchange.ALMELIO).UserName);
        }

        [Fact]
        public void FirstRunSetUpFinishesWithTheMasterPasswordAfterConnectionsWithoutOne()
        {
            // Both passwords are kept for the finally block; provider 103's is cleared so its step
            // starts without one.
            string password = SingleLoginManager.LoadProviderPassword(103);
            string master = SingleLoginManager.LoadProviderPassword(99);
            SingleLoginManager.SaveProviderPasswordAndState(103, "", false);
            bool done = false;
            try
            {
                using (QuotesTradingTests.MessageBoxes boxes = new QuotesTradingTests.MessageBoxes())
                using (var setup = new Alvero.Trader.Framework.Forms.frmSingleConnectSetup())
                {
                    setup.onSingleConnectSetupDone += () => done = true;
                    setup.Show();
                    // Five Skip clicks (steps 1 to 5) pass the connection steps and reach the
                    // master password step.
                    for (int step = 1; step < 6; step++)
                        setup.Controls.OfType<SimpleButton>().Single(b => b.Text == "Skip").PerformClick();
                    // On that step the master password is typed into the tbUsername box.
                    setup.Controls.Find("tbUsername", true).Single().Text = "master-pass";
                    ((SimpleButton)setup.Controls.Find("btnOk", true).Single()).PerformClick();
                    // Finishing without connection passwords raises no message box.
                    Assert.Empty(boxes.Texts);
                }
                Assert.True(done);
                Assert.Equal("master-pass", SingleLoginManager.LoadProviderPassword(99));
            }
            finally
            {
                SingleLoginManager.SaveProviderPasswordAndState(103, password, false);
                SingleLoginManager.SaveProviderPasswordAndState(99, master, false);
            }
        }

        [Fact]
        public void FirstRunSetUpsSkipMovesOnWithoutSavingTheStep()
        {
            ProviderManager.Init();
            // Recorded before the wizard, so the reload below can show that Skip saved nothing.
            string user = ProviderManager.GetProvider(103).UserName;
            string password = SingleLoginManager.LoadProviderPassword(103);
            using (var setup = new Alvero.Trader.Framework.Forms.frmSingleConnectSetup())
            {
                setup.Show();
                setup.Controls.Find("tbUsername", true).Single().Text = "skipped-user";
                setup.Controls.Find("tbPassword", true).Single().Text = "skipped-pass";
                setup.Controls.OfType<SimpleButton>().Single(b => b.Text == "Skip").PerformClick();
                // Skip still advances: the next step's title starts with the given text.
                Assert.StartsWith("Syvirix SSF Setup", setup.Controls.Find("lbTitle", true).Single().Text);
            }

            ProviderManager.Init();
            Assert.Equal(user, ProviderManager.GetProvider(103).UserName);
            Assert.Equal(password, SingleLoginManager.LoadProviderPassword(103));
        }

        [Fact]
        public void ProviderPopupConnectsChangesThePasswordOpensSettingsAndDisconnects()
        {
            string usersFile = Path.Combine(served, "users.txt");
            File.WriteAllLines(usersFile, new[] { "setup,secret,Ann,Lee,AGRI,ACC1=50" });
            // Port 0 lets the operating system choose a free port, which is read back from
            // server.Port.
            TradingServer server = new TradingServer(0, usersFile);
            server.Start();
            TelnedorProvider provider = (TelnedorProvider)ProviderManager.GetProvider(108);
            provider.ServerAddress = "127.0.0.1";
            provider.Port = server.Port;
            provider.UserName = "setup";
            provider.Password = "secret";
            provider.ShowTradeAlerts = false;
            // With NeedsLogin off, the provider takes its credentials from the fields set above.
            provider.NeedsLogin = false;
            object settings = null;
            user = form =>
            {
                if (form is frmChangePassword)
                {
                    // The dialog's four edits are filled in order: user, current password, then
                    // the new password twice.
                    var edits = form.Controls.OfType<TextEdit>().ToList();
                    edits[0].Text = "setup";
                    edits[1].Text = "secret";
                    edits[2].Text = edits[3].Text = "n3w";
                    form.Controls.OfType<SimpleButton>().Single(b => b.Text == "OK").PerformClick();
                }
                if (form is Alvero.Trader.Framework.Forms.frmProviderSettings)
                {
                    // Records the object the settings dialog edits, which must be the provider
                    // itself.
                    settings = form.Controls.OfType<PropertyGrid>().Single().SelectedObject;
                    form.Controls.OfType<SimpleButton>().Single(b => b.Text == "Save").PerformClick();
                }
            };
            // Shown without its Load and Shown handlers (the licence and the provider log-in), so the status bar is laid out.
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(Main).GetMethod("Main_Load", Any));
            main.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(Main).GetMethod("Main_Shown", Any));
            try
            {
                // The provider items are added to the status bar before Show, so they are laid out
                // when the window appears.
                Call("AddProviderStatusBars");
                main.Show();
                var statusBar = (Control)typeof(Main).GetField("ribbonStatusBar1", Any).GetValue(main);
                // Picks the drop-down whose tag is a bar item link with item id 108.
                ToolStripDropDownButton button = ((ToolStrip)statusBar).Items.OfType<ToolStripDropDownButton>()
                    .Single(b => ((DevExpress.XtraBars.BarItemLink)b.Tag).Item.Id == 108);
                // Each menu choice opens the drop-down first and then clicks the item with that
                // caption.
                Action<string> choose = caption =>
                {
                    button.ShowDropDown();
                    button.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == caption).PerformClick();
                };

                choose("Connect");
                QuotesTradingTests.Pump(() => provider.IsAuthenticated, "connected");
                choose("Change Password");
                // The server rewrites the users file, with the new password as the line's second
                // field.
                QuotesTradingTests.Pump(() => File.ReadAllText(usersFile).StartsWith("setup,n3w,"), "password changed");
                choose("Settings");
                QuotesTradingTests.Pump(() => settings != null, "provider settings");
                Assert.Same(provider, settings);
                choose("Disconnect");
                // Disconnect takes effect at once, so it is asserted without pumping.
                Assert.False(provider.IsConnected);
                choose("Connect");
                QuotesTradingTests.Pump(() => provider.IsAuthenticated, "connected again");
            }
            finally
            {
                // Runs even when an assertion fails, so the provider and server do not carry over
                // into later tests.
                provider.Disconnect();
                server.Stop();
            }
        }

        [Fact]
        public void StartUpUpdateCheckAlertsThatANewExecutableIsAvailable()
        {
            // A new file in the served upgrade folder is what the update check reports.
            File.WriteAllText(Path.Combine(served, "upgrade", "upgrade-tool.exe"), "new");
            // Reading Handle creates the window's handle before the check runs.
            IntPtr handle = main.Handle;
            Call("AutoCheckForUpdate");
            // Only a visible NotifyWindow counts as the alert.
            Func<NotifyWindow> alert = () => Application.OpenForms.OfType<NotifyWindow>().FirstOrDefault(w => w.Visible);
            QuotesTradingTests.Pump(() => alert() != null);
            using (NotifyWindow shown = alert())
                Assert.Contains("New Executable available", shown.Text);
        }
    }
}

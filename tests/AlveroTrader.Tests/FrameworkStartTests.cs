/*
 * Tests the main window's start-up, settings, logging, error handling and refused-licence paths,
 * mostly by reaching private members through reflection. UnstartedMain gives the other tests a
 * Main whose constructor never ran, optionally with its designer controls built.
 * InNewProgramDomain runs a static body in a fresh AppDomain with a throw-away working folder and
 * reads back whatever the body stored under "result". User drives modal dialogs from a WinForms
 * timer, and Detach strips a window's handlers from the managers' static delegates so the tests
 * sharing the "Managers" collection do not call into a disposed window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Alvero.Provider.MarketData;
using Alvero.Trader.Framework;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace AlveroTrader.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which these tests need because
    /// they change static manager, licence and settings state.
    /// </summary>
    [Collection("Managers")]
    public class FrameworkStartTests
    {
        /// <summary>
        /// Every reflection lookup in this class uses these flags, so private handlers and fields
        /// such as Main_Load or lbLogInfo are found as well as public ones.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A Main whose own constructor (the licence check) never ran; with components, if asked.
        internal static Main UnstartedMain(bool withComponents)
        {
            // GetUninitializedObject allocates the form with every field at its default and runs
            // no constructor, so neither the licence check nor its dialogs happen.
            Main main = (Main)FormatterServices.GetUninitializedObject(typeof(Main));
            if (withComponents)
            {
                // The base RibbonForm constructor is invoked on the already allocated object so
                // the form itself is initialised before InitializeComponent adds the designer's
                // controls to it.
                typeof(RibbonForm).GetConstructor(Type.EmptyTypes).Invoke(main, null);
                typeof(Main).GetMethod("InitializeComponent", Any).Invoke(main, null);
            }
            return main;
        }

        // Runs body in an application domain of its own, as a new process of the program: its own first
        // control, its own working folder (the stores opened there) and, if given, its own app settings
        // file. Returns what body leaves as "result".
        internal static object InNewProgramDomain(CrossAppDomainDelegate body, string configFile = null)
        {
            // The new domain starts from the test domain's setup, so it probes the same folders
            // and can load the program's assemblies; only the configuration file is replaced when
            // one is given.
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            if (configFile != null)
                setup.ConfigurationFile = configFile;
            AppDomain domain = AppDomain.CreateDomain("program", null, setup);
            string cwd = Environment.CurrentDirectory;
            // The current directory belongs to the process rather than the domain, so the new
            // domain also sees this fresh temp folder and any store it opens by a relative path
            // lands there.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alvero-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // Only data that crosses domains comes back: the body stores its outcome with
                // SetData, and the value read here must be serializable, such as the strings and
                // string arrays used in this class.
                domain.DoCallBack(body);
                return domain.GetData("result");
            }
            finally
            {
                // The domain is unloaded first, then the temp folder the process still points at
                // is deleted, and only then is the caller's working folder restored.
                AppDomain.Unload(domain);
                Directory.Delete(Environment.CurrentDirectory, true);
                Environment.CurrentDirectory = cwd;
            }
        }

        // What the user does to each open window, while modal dialogs wait.
        internal static System.Windows.Forms.Timer User(Action<Form> user)
        {
            // A WinForms timer ticks only while a message loop runs, for example inside a modal
            // ShowDialog or during DoEvents, which is how it reaches dialogs that block the code
            // under test. The open forms are copied to a list because user may close a form, which
            // changes OpenForms during the loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    user(form);
            };
            timer.Start();
            return timer;
        }

        // Program.Main's error handler on a UI error: Mono raises Application.ThreadException with a null sender.
        [Fact]
        public void UiErrorWithANullSenderIsLoggedAndTheProgramStaysOpen()
        {
            // SetUnhandledExceptionMode fails once the first control of the program exists, so the
            // body gets a domain of its own where it can set the mode before any window is
            // created.
            Assert.Equal(new[] { "logged", "no fatal error", "open" }, (string[])InNewProgramDomain(UiErrorInTheMainWindow));
        }

        private static void UiErrorInTheMainWindow()
        {
            // Only Error and Fatal entries reach the memory target, and the bare message layout
            // lets the result check for the exception text itself.
            MemoryTarget memory = new MemoryTarget { Layout = "${message}" };
            LoggingConfiguration config = new LoggingConfiguration();
            config.AddRule(LogLevel.Error, LogLevel.Fatal, memory);
            LogManager.Configuration = config;
            CustomErrorHandler errorHandler = new CustomErrorHandler();
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += errorHandler.OnThreadException;
            Main main = UnstartedMain(true);
            // A delegate rebuilt over the same target and method compares equal to the subscribed
            // one, so -= removes the real Main_Load and Main_Shown; afterwards Load does nothing
            // but throw.
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(Main).GetMethod("Main_Load", Any));
            main.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(Main).GetMethod("Main_Shown", Any));
            main.Load += delegate { throw new InvalidOperationException("load error"); };
            // The user closes a fatal error box and keeps the program from closing, if either shows.
            bool fatal = false;
            // The timer cancels every dialog other than main and records whether one titled "Fatal
            // Error" appeared, so the body cannot hang on a message box.
            User(form =>
            {
                if (form == main) return;
                fatal |= form.Text == "Fatal Error";
                form.DialogResult = DialogResult.Cancel;
            });
            // Show raises Load, whose exception is expected to travel through
            // Application.ThreadException into the error handler instead of ending the program.
            main.Show();
            // The three outcomes come back as plain strings and are compared in the test's own
            // domain, so a mismatch shows all three results together.
            AppDomain.CurrentDomain.SetData("result", new[] {
                memory.Logs.Any(l => l.Contains("load error")) ? "logged" : "not logged",
                fatal ? "Fatal Error shown" : "no fatal error",
                Application.OpenForms.Cast<Form>().Contains(main) ? "open" : "closed" });
        }

        // Main_Load points the market-data provider (provider 0) at the feed the shipped App.config names.
        [Fact]
        public void MarketDataProviderTakesTheShippedFeedAddressOnLoad()
        {
            // The program's built config sits beside its assembly; loading it as the new domain's
            // configuration file lets code there read the program's app settings instead of the
            // test host's.
            string config = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Main).Assembly.CodeBase).LocalPath), "Alvero.Trader.Framework.exe.config");
            Assert.Equal("127.0.0.1", InNewProgramDomain(LoadWithAMarketDataProvider, config));
        }

        private static void LoadWithAMarketDataProvider()
        {
            // The provider added after Init is the one the test later reads back through
            // GetProvider(0).
            ProviderManager.Init();
            // As LoadProviders makes it for a market-data licence.
            ProviderManager.AddProvider(new MDProvider { ServerAddress = "pricefeed.example", Port = 10005 });
            Main main = MainPagesLayoutsTests.NewMain();
            // The refused licence's message is answered.
            User(form => form.DialogResult = DialogResult.OK);
            MainPagesLayoutsTests.Call(main, "Main_Load", main, EventArgs.Empty);
            AppDomain.CurrentDomain.SetData("result", ProviderManager.GetProvider(0).ServerAddress);
        }

        [Fact]
        public void AppSettingsSavedOnCloseAreLoadedAtStart()
        {
            // No controls are needed, as only the private save and load methods run.
            Main main = UnstartedMain(false);
            string grid = DefaultAppSettings.GridLook;
            bool confirm = DefaultAppSettings.ConfirmSave;
            // A settings folder of its own: the test host's folder name has capitals, which SettingsPath lower-cases.
            FieldInfo folder = typeof(PathSettings).GetField("settingsPath", BindingFlags.Static | BindingFlags.NonPublic);
            object hostFolder = folder.GetValue(null);
            folder.SetValue(null, Path.Combine(Path.GetTempPath(), "alvero-start-settings") + Path.DirectorySeparatorChar);
            try
            {
                // The values are saved, then overwritten with different ones, so only the load can
                // bring them back; ConfirmSave is inverted from its current value so the check
                // holds whatever that value is.
                DefaultAppSettings.GridLook = "Office Blue";
                DefaultAppSettings.ConfirmSave = !confirm;
                typeof(Main).GetMethod("SaveDefaultAppSettings", Any).Invoke(main, null);
                DefaultAppSettings.GridLook = "Plain";
                DefaultAppSettings.ConfirmSave = confirm;

                typeof(Main).GetMethod("LoadDefaultAppSettings", Any).Invoke(main, null);

                Assert.Equal("Office Blue", DefaultAppSettings.GridLook);
                Assert.Equal(!confirm, DefaultAppSettings.ConfirmSave);
            }
            finally
            {
                // Removes the saved file and restores the folder and both settings so later tests
                // see the host's defaults.
                File.Delete(PathSettings.SettingsPath + "AppSettings.alvero");
                folder.SetValue(null, hostFolder);
                DefaultAppSettings.GridLook = grid;
                DefaultAppSettings.ConfirmSave = confirm;
            }
        }

        [Fact]
        public void LogLineReachesTheMainWindowsStatusLog()
        {
            // Built with components, since the test reads the designer's lbLogInfo list.
            Main main = UnstartedMain(true);
            ListBoxControl list = (ListBoxControl)typeof(Main).GetField("lbLogInfo", Any).GetValue(main);
            // Shown without its Load and Shown handlers, which check the licence and log the providers in.
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(Main).GetMethod("Main_Load", Any));
            main.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(Main).GetMethod("Main_Shown", Any));
            main.Show();
            try
            {
                Program.ConfigureLogging();
                LogManager.GetLogger("Main").Info("Provider connected");
                // The log line can arrive through the message loop, so messages are pumped in 10
                // ms steps until the list has an item, giving up after 500 tries, about five
                // seconds.
                for (int i = 0; i < 500 && list.Items.Count == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // Only the end is checked: something is written before the message, followed by a
                // single space.
                Assert.EndsWith(" Provider connected", (string)list.Items[0]);
            }
            finally
            {
                // Clearing the configuration drops the targets ConfigureLogging set up, so later
                // log lines do not reach the disposed list.
                LogManager.Configuration = null;
                main.Dispose();
            }
        }

        [Fact]
        public void RefusedLicenceLeavesTheProgramUnlicensedWithoutAnException()
        {
            // The licence is reset first so the constructor below finds none and goes down the
            // refusal path.
            Assert.True(LicenseManagerV2.ResetLicense());
            // Kept so finally can put the static property grid back however the constructor left
            // it.
            var propertyGrid = ChartManager.ChartPropertyGrid;
            // The registration form is modal inside the constructor, so only a timer can see it;
            // it records that it appeared and closes it, which refuses the licence.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            bool registrationShown = false;
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is RegisterForm).ToList())
                {
                    registrationShown = true;
                    form.Close();
                }
            };
            closer.Start();
            Main main = null;
            try
            {
                // Unlike the other tests, the full constructor runs here, licence check included.
                main = new Main();
                Assert.True(registrationShown);
                Assert.False(LicenseManagerV2.Licensed);
                Assert.False(LicenseManagerV2.Rights(LicenseLevels.BronzeLevel));
            }
            finally
            {
                closer.Dispose();
                ChartManager.ChartPropertyGrid = propertyGrid;
                if (main != null)
                {
                    // Main is taken off the four managers' static events before it is disposed.
                    Detach(main, typeof(WatchListsManager), typeof(ProgressUpdateManager), typeof(AlertMessageManager), typeof(UserControlManager));
                    main.Dispose();
                }
            }
        }

        // Takes the main window's handlers off the managers' static events, so later tests do not reach it.
        internal static void Detach(object target, params Type[] types)
        {
            // Each static field holding a delegate, event backing fields included, has its
            // invocation list rebuilt without entries whose Target is target. Aggregate starts
            // from null with Delegate.Combine, so a list of main's handler followed by another
            // object's keeps only the other, and a list of main's handlers alone becomes null,
            // leaving the event empty.
            foreach (Type type in types)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                    if (field.GetValue(null) is Delegate handlers)
                        field.SetValue(null, handlers.GetInvocationList().Where(d => d.Target != target).Aggregate((Delegate)null, Delegate.Combine));
        }
    }
}

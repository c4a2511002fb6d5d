/*
 * Tests for shared pieces of the trader: licence registration against a local HTTP listener, the
 * settings round trip, control properties saved to a layout file, the alert message events, and an
 * NLog target that writes into a named form's list box. Several of the classes involved are static
 * (LicenseManagerV2, DefaultAppSettings, AlertMessageManager, LogManager). The tests therefore
 * restore or detach that shared state in finally blocks, so it does not carry into other tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Alvero.Serialization.Fast;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using DevExpress.XtraEditors;
using LicenseServer;
using NLog;
using NLog.Config;
using Xunit;

namespace AlveroTrader.Tests
{
    public class SharedControlsLogTests
    {
        [Fact]
        public void RegistrationAgainstTheLicenceServiceLeavesTheProductUnlicensed()
        {
            // Binding to port 0 lets the OS pick a free loopback port. The listener is stopped at
            // once so that RefusingLicenseServer can take the same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (RefusingLicenseServer server = new RefusingLicenseServer(port))
            {
                // LicenseServiceUrl is static, so every later call on LicenseManagerV2 in this
                // process talks to the local listener.
                LicenseManagerV2.LicenseServiceUrl = "http://127.0.0.1:" + port + "/LicenseServer/Serial.asmx";
                RegistrationInfo ri = new RegistrationInfo { Name = "A Trader", SerialNumber = "DRL-12345-12345-1234-1234", Email = "a@trader.example" };
                try
                {
                    Assert.False(LicenseManagerV2.RegisterUser(ri));
                    // RegisterUser fails, yet the serial number it was given stays stored.
                    Assert.Equal("DRL-12345-12345-1234-1234", LicenseManagerV2.SerialNumber);
                    Assert.False(LicenseManagerV2.ValidateLicense(false));
                    // The listener has counted exactly two requests once both RegisterUser and
                    // ValidateLicense have run.
                    Assert.Equal(2, server.Requests);
                    Assert.False(LicenseManagerV2.Licensed);
                    Assert.Equal(LicenseLevels.NoLevel, LicenseManagerV2.LicenseLevel);
                    Assert.False(LicenseManagerV2.Rights(LicenseLevels.BronzeLevel));
                }
                finally
                {
                    // This runs in the finally block so the static licence state is reset, and
                    // asserted reset, even when an earlier assertion fails.
                    Assert.True(LicenseManagerV2.ResetLicense());
                }
            }
        }

        [Fact]
        public void AppSettingsWrittenAndReadBackKeepEverySetting()
        {
            DefaultAppSettingsWrapper settings = new DefaultAppSettingsWrapper();
            // Every public property of the wrapper must be a bool, decimal, string, PageType,
            // SearchType or AlertSounds. Any other type, or a null string, falls through to the
            // AlertSounds cast in Other and throws.
            var properties = typeof(DefaultAppSettingsWrapper).GetProperties();
            // Each property is flipped away from its current value, so the written values differ
            // from the defaults.
            foreach (var p in properties)
                p.SetValue(settings, Other(p.GetValue(settings, null)), null);
            object[] written = Array.ConvertAll(properties, p => p.GetValue(settings, null));
            MemoryStream stream = new MemoryStream();
            using (SerializationWriter sw = new SerializationWriter(stream, true))
                DefaultAppSettings.Write(sw);
            // The properties are flipped a second time after writing. The final comparison can
            // then pass only if Read really overwrites them. The test also passes only if the
            // wrapper reads and writes the same state that DefaultAppSettings.Write and Read use.
            foreach (var p in properties)
                p.SetValue(settings, Other(p.GetValue(settings, null)), null);

            stream.Position = 0;
            using (SerializationReader sr = new SerializationReader(stream))
                DefaultAppSettings.Read(sr);

            for (int i = 0; i < properties.Length; i++)
                Assert.Equal(written[i], properties[i].GetValue(settings, null));
            Assert.Equal(ControlHostStyle.TABBED, DefaultAppSettings.DefaultPage);
        }

        /// <summary>
        /// Returns a value guaranteed to differ from the input: true becomes false, 2.5m becomes
        /// 3.5m, "ab" becomes "abx". Each two-state enum swaps between its two tested members.
        /// </summary>
        private static object Other(object value)
        {
            if (value is bool) return !(bool)value;
            if (value is decimal) return (decimal)value + 1;
            if (value is string) return value + "x";
            if (value is PageType) return (PageType)value == PageType.Single ? PageType.Multi : PageType.Single;
            if (value is SearchType) return (SearchType)value == SearchType.Symbol ? SearchType.Name : SearchType.Symbol;
            // Everything not matched above is assumed to be AlertSounds. Hand becomes Beep, and
            // any other value becomes Hand.
            return (AlertSounds)value == AlertSounds.Hand ? AlertSounds.Beep : AlertSounds.Hand;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ControlPropertiesSavedWithALayoutAreRestored(bool binary)
        {
            UserControlBase panel = new UserControlBase();
            panel.Name = "Top 40";
            panel.SaveProperty("watchlist", "Banks");
            // The file name includes the panel's ID, so the two theory cases and parallel runs do
            // not share a path.
            string file = Path.Combine(Path.GetTempPath(), "layout_" + panel.ID + ".xbs");
            try
            {
                panel.SavePropertiesToFile(file, binary);
                UserControlBase restored = new UserControlBase();
                restored.SaveProperty("stale", 1);
                restored.LoadProperties(file, binary);

                // ID and Name are not saved through SaveProperty, yet they come back as
                // properties. Saving the file stores them alongside the custom ones.
                Assert.Equal(panel.ID, restored.GetProperty("ID"));
                Assert.Equal("Top 40", restored.GetProperty("Name"));
                Assert.Equal("Banks", restored.GetProperty("watchlist"));
                Assert.Null(restored.GetProperty("stale"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AlertMessageManagerHandsMessagesToItsSubscriber()
        {
            AlertMessageEventArgs received = null;
            bool closed = false;
            EventHandler<AlertMessageEventArgs> onMessage = (s, e) => received = e;
            AlertMessageCloseAllEvent onClose = () => closed = true;
            // The events are static. The handlers are removed in the finally block so later tests
            // do not write into these locals.
            AlertMessageManager.AlertMessage += onMessage;
            AlertMessageManager.AlertMessageClose += onClose;
            try
            {
                AlertMessageManager.AddMessageToShow("Upgrade", "Running Latest Executable Version", AlertIcon.Information, "17");
                AlertMessageManager.CloseMessages();
            }
            finally
            {
                AlertMessageManager.AlertMessage -= onMessage;
                AlertMessageManager.AlertMessageClose -= onClose;
            }
            // The checks run after unsubscribing, so they pass only if both events fired
            // synchronously inside AddMessageToShow and CloseMessages.
            Assert.Equal("Upgrade", received.Title);
            Assert.Equal("Running Latest Executable Version", received.Message);
            Assert.Equal(AlertIcon.Information, received.Icon);
            Assert.Equal("17", received.Id);
            Assert.True(closed);
        }

        [Fact]
        public void LogLineReachesTheListBoxOfTheNamedForm()
        {
            // The extension entry loads the assembly that defines AlveroListBoxTarget. The target
            // locates the form and the list box by their Name properties, and the layout turns an
            // Info call into "Info: <message>".
            const string config =
                "<nlog xmlns='http://www.nlog-project.org/schemas/NLog.xsd' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
                "<extensions><add assembly='Alvero.Trader.NLog.Target'/></extensions>" +
                "<targets><target name='status' xsi:type='AlveroListBoxTarget' FormName='frmStatusLog' ControlName='lbLogInfo' layout='${level}: ${message}'/></targets>" +
                "<rules><logger name='Main' minlevel='Info' writeTo='status'/></rules></nlog>";
            Form form = new Form { Name = "frmStatusLog" };
            Panel panel = new Panel();
            // The list sits inside a panel rather than directly on the form, so the target's
            // lookup has to reach nested controls.
            ListBoxControl list = new ListBoxControl { Name = "lbLogInfo" };
            panel.Controls.Add(list);
            form.Controls.Add(panel);
            form.Show();
            try
            {
                LogManager.Configuration = new XmlLoggingConfiguration(XmlReader.Create(new StringReader(config)), null);
                LogManager.GetLogger("Main").Info("Provider connected");
                // The loop polls for up to 500 × 10 ms = 5 s. It pumps the message queue on each
                // pass so that any update marshalled to the UI thread can run before the list is
                // checked.
                for (int i = 0; i < 500 && list.Items.Count == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Equal(new object[] { "Info: Provider connected" }, list.Items.Cast<object>());
            }
            finally
            {
                // Clearing the configuration stops later loggers from writing to the target after
                // the form is disposed.
                LogManager.Configuration = null;
                form.Dispose();
            }
        }
    }
}

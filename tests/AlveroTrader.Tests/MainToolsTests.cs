/*
 * Exercises the main window's Help, Tools/DDE and alert handlers on a Main built without its
 * constructor, calling private handlers by name and wiring by hand the subscriptions the
 * constructor would make. Each test undoes what it sets up in finally: the outbox variable and
 * temp folder, the working folder, the DDE service and buses, and main's handlers on the managers'
 * static events. Timers and pumping stand in for the user while modal windows or background
 * threads are involved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alvero.Trader.Data;
using Alvero.Trader.Framework;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Utilities;
using CDI.AlertPOP;
using NDde.Client;
using Retlang;
using Xunit;

namespace AlveroTrader.Tests
{
    // The main window's Help, Tools/DDE and alert jobs, behind the licence check.
    [Collection("Managers")]
    public class MainToolsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Binds the named instance method of main, private ones included, into a delegate of type
        /// T; the cast goes through object because a type parameter cannot be cast from Delegate
        /// directly, and CreateDelegate throws if the method's signature does not fit T.
        /// </summary>
        private static T Handler<T>(Main main, string name)
        {
            return (T)(object)Delegate.CreateDelegate(typeof(T), main, typeof(Main).GetMethod(name, Any));
        }

        // Help > E-mail logs, past its file dialog: the chosen log zipped beside it, then sent with
        // SendMailMAPI to the support address, as the handler calls them; Simple MAPI is the stand-in
        // mail client, which puts the message into its outbox.
        [Fact]
        public void EmailedLogReachesTheOutboxZippedAndAddressedToSupport()
        {
            // A unique temp folder holds the log and the outbox, so deleting it in finally removes
            // both.
            string logs = Path.Combine(Path.GetTempPath(), "alvero-logs-" + Guid.NewGuid().ToString("N"));
            string outbox = Path.Combine(logs, "outbox");
            Directory.CreateDirectory(logs);
            string log = Path.Combine(logs, "2026-12-13.txt");
            File.WriteAllText(log, "2026-12-13 10:00:00 INFO Main Provider connected");
            // The outbox folder is passed through this variable and cleared again in finally.
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
            try
            {
                // The zip name is the log name with its extension swapped, so a log named x.txt is
                // zipped to x.zip in the same folder.
                string zipfile = log.Replace(".txt", ".zip");
                Assert.True(Alvero.Trader.Framework.Forms.Utilities.ZipLogFiles(log, zipfile));
                SendMailMAPI sendMail = new SendMailMAPI();
                sendMail.AddAttachment(zipfile);
                sendMail.AddRecipientTo(DefaultAppSettings.SupportEmail);
                // A return of 0 is what the test takes as a sent message.
                Assert.Equal(0, sendMail.SendMailPopup("SolreFen:", "Logfile: 2026-12-13.txt"));

                // Exactly one message folder must appear in the outbox.
                string sent = Assert.Single(Directory.GetDirectories(outbox));
                // The message text is matched exactly, with newline endings and the attachment
                // listed by file name only.
                Assert.Equal("To: " + DefaultAppSettings.SupportEmail + "\nSubject: SolreFen:\nAttachment: 2026-12-13.zip\n\nLogfile: 2026-12-13.txt\n",
                    File.ReadAllText(Path.Combine(sent, "message.txt")));
                // The zip must hold a single entry whose text equals the original log.
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(sent, "2026-12-13.zip")))
                using (StreamReader reader = new StreamReader(Assert.Single(zip.Entries).Open()))
                    Assert.Equal(File.ReadAllText(log), reader.ReadToEnd());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                Directory.Delete(logs, true);
            }
        }

        // Help > How Do I and Short Cuts open Help.pdf and keys.pdf from the program's folder (its
        // working folder). Mono runs no desktop opener: it refuses a file that is there as not
        // executable (5) and reports one that is not as not found (2). About opens the about box.
        [Fact]
        public void HelpFilesAreBesideTheProgramAndAboutOpensFromItsHandler()
        {
            // The program's folder is found from the Main assembly's location; both manuals must
            // start with the PDF header.
            string folder = Path.GetDirectoryName(new Uri(typeof(Main).Assembly.CodeBase).LocalPath);
            foreach (string pdf in new[] { "Help.pdf", "keys.pdf" })
                Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(folder, pdf)));
            Main main = FrameworkStartTests.UnstartedMain(true);
            string cwd = Environment.CurrentDirectory;
            // The handlers open the files by relative name, so the working folder is moved to the
            // program's folder and restored in finally.
            Environment.CurrentDirectory = folder;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            bool aboutShown = false;
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is AboutBox).ToList())
                {
                    aboutShown = true;
                    form.Close();
                }
            };
            try
            {
                // Only a not-found error (2) fails the check: no exception, or a refusal such as
                // 5, means the file was found.
                Win32Exception refused = Record.Exception(() => MainPagesLayoutsTests.Click(main, "bbiShortCuts_ItemClick")) as Win32Exception;
                Assert.True(refused == null || refused.NativeErrorCode != 2);

                // The timer starts just before About so it is running while the modal about box
                // waits, and closes it.
                closer.Start();
                MainPagesLayoutsTests.Click(main, "iAbout_ItemClick");
                Assert.True(aboutShown);
            }
            finally
            {
                closer.Dispose();
                Environment.CurrentDirectory = cwd;
                main.Dispose();
            }
        }

        // Tools > Start DDE registers the TELNEDOR service; the feeder thread advises the quotes that
        // arrive on BarTickManager's change-quote bus; Stop DDE unregisters it.
        [Fact]
        public void QuoteOnTheBusIsAdvisedToDdeClientsBetweenStartAndStop()
        {
            // No controls are needed, only the DDE thread and the quote handlers.
            Main main = FrameworkStartTests.UnstartedMain(false);
            // As the constructor does.
            typeof(Main).GetMethod("StartDDEThread", Any).Invoke(main, null);
            IProcessBus quoteBus = BarTickManager.ChangeQuoteBusFactory.CreatePooledAndStart();
            // MatchQuote filters the topics and OnQuote receives the matching quotes, wired by
            // hand because the constructor never ran.
            quoteBus.Subscribe(new TopicSelector<string>(Handler<Predicate<string>>(main, "MatchQuote")), Handler<OnMessage<FullQuote>>(main, "OnQuote"));
            // Waits until main's private quotes field has been set before the DDE service is
            // started.
            QuotesTradingTests.Pump(() => typeof(Main).GetField("quotes", Any).GetValue(main) != null);
            // A separate bus from the same factory publishes the quote the way the managers do;
            // the test expects it to reach the subscription made on quoteBus.
            IProcessBus managers = BarTickManager.ChangeQuoteBusFactory.CreatePooledAndStart();
            try
            {
                MainPagesLayoutsTests.Click(main, "bbiStartDDE_ItemClick");
                // The client connects to topic SOL_1 and expects the quote published below for
                // symbol SOL-1.
                DdeClient client = new DdeClient("TELNEDOR", "SOL_1");
                client.Connect();
                List<string> advised = new List<string>();
                // Advise events arrive on another thread, so the list is locked here and in the
                // pump condition.
                client.Advise += (s, e) => { lock (advised) advised.Add(e.Item + "=" + Encoding.ASCII.GetString(e.Data)); };
                // Format 1 is CF_TEXT, text ending in a NUL, which is why the expected value ends
                // in \0.
                client.StartAdvise("LAST", 1);

                FullQuote quote = new FullQuote();
                quote.Instrument.Symbol = "SOL-1";
                quote.Instrument.AssetClass = AssetClass.Stock;
                quote.LastTrade = new Trade(new DateTime(2026, 12, 13, 10, 15, 0), 410.5, 300);
                managers.Publish(quote.Instrument.Symbol, quote);
                QuotesTradingTests.Pump(() => { lock (advised) return advised.Count > 0; });
                Assert.Equal(new[] { "LAST=410.5\0" }, advised);

                MainPagesLayoutsTests.Click(main, "bbiStopDDE_ItemClick");
                // Once stopped, the service no longer exists, so a new client's Connect throws.
                Assert.Throws<InvalidOperationException>(() => new DdeClient("TELNEDOR", "SOL_1").Connect());
            }
            finally
            {
                // Stopping again in finally makes sure the service is gone even when an assertion
                // failed; the test relies on a second stop being harmless.
                MainPagesLayoutsTests.Click(main, "bbiStopDDE_ItemClick");
                quoteBus.Stop();
                managers.Stop();
            }
        }

        // A SENS alert from AlertMessageManager shows the popup; a click on its text opens the SENS
        // viewer with that announcement.
        [Fact]
        public void SensAlertShowsThePopupWhoseClickOpensTheAnnouncement()
        {
            Main main = FrameworkStartTests.UnstartedMain(true);
            // Reading Handle forces main's window handle to exist before any alert arrives.
            IntPtr handle = main.Handle;
            // Subscribed by hand since the constructor never ran; Detach removes it in finally.
            AlertMessageManager.AlertMessage += Handler<EventHandler<AlertMessageEventArgs>>(main, "AlertMessageManager_AlertMessage");
            SENS sens = new SENS("SOL", "S9001", "SOL: Trading statement");
            // The announcement is put into the SENS table under S9001, the id passed with the
            // alert, so the viewer can find it.
            SENSManager.SensTable.Update(sens);
            try
            {
                AlertMessageManager.AddMessageToShow("SENS", "New SENS message : " + sens.HeadLine, AlertIcon.Information, "S9001");
                QuotesTradingTests.Pump(() => Application.OpenForms.OfType<NotifyWindow>().Any());
                NotifyWindow popup = Application.OpenForms.OfType<NotifyWindow>().Single();
                Assert.Contains("New SENS message", popup.Text);

                // OnClick is protected, so it is invoked by reflection on the label showing the
                // popup's text, raising Click as a real click would.
                Label text = popup.Controls.OfType<Label>().Single(l => l.Text == popup.Text);
                typeof(Control).GetMethod("OnClick", Any).Invoke(text, new object[] { EventArgs.Empty });
                frmSENSViewer viewer = Application.OpenForms.OfType<frmSENSViewer>().Single();
                // The viewer's first control shows the announcement's headline.
                Assert.Equal("SOL: Trading statement", viewer.Controls[0].Text);
            }
            finally
            {
                FrameworkStartTests.Detach(main, typeof(AlertMessageManager));
                // Closes the popups and viewers left open so later tests start without them.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is NotifyWindow || f is frmSENSViewer).ToList())
                    form.Close();
                main.Dispose();
            }
        }
    }
}

using System;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;
using Alvero.Trader.NLog.Target;

namespace Alvero.Trader.Framework
{
    public static class Program
    {
        /// <summary>
        /// The program's start: error handlers, logging, working folder, splash, then the main window
        /// (whose constructor checks the licence and starts everything else).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Environment.CurrentDirectory = Application.StartupPath;
            ConfigureLogging();

            CustomErrorHandler errorHandler = new CustomErrorHandler();
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += errorHandler.OnThreadException;
            AppDomain.CurrentDomain.UnhandledException += errorHandler.OnUnhandledException;

            Splasher.Show();
            Application.Run(new Main());
        }

        /// <summary>
        /// Logs to logs\yyyy-MM-dd.txt under the program folder, info lines to the status log's list
        /// (lbLogInfo) and errors to its Error tab (richTextBox1) of the main window.
        /// </summary>
        public static void ConfigureLogging()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            FileTarget file = new FileTarget("file");
            file.FileName = "${basedir}/logs/${shortdate}.txt";
            file.Layout = "${longdate} ${level:uppercase=true} ${logger} ${message} ${exception:format=tostring}";
            AlveroListBoxTarget info = new AlveroListBoxTarget();
            info.FormName = "Main";
            info.ControlName = "lbLogInfo";
            info.Layout = "${time} ${message}";
            AlveroMemoEditTarget errors = new AlveroMemoEditTarget();
            errors.FormName = "Main";
            errors.ControlName = "richTextBox1";
            errors.Layout = "${time} ${message} ${exception}";
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, file);
            config.AddRule(LogLevel.Info, LogLevel.Fatal, info);
            config.AddRule(LogLevel.Error, LogLevel.Fatal, errors);
            LogManager.Configuration = config;
        }
    }
}

/*
 * A SOAP client built on SoapHttpClientProtocol for two operations of an update service. Each
 * operation has a blocking call and an event-based async pair. The blocking call sends its
 * arguments through Invoke and casts the first element of the reply. The async call creates its
 * SendOrPostCallback once, starts InvokeAsync, and the callback wraps the results in a typed
 * completed-args object raised through the matching event. The XmlType classes carry data both
 * ways in the service namespace, and each typed Result rethrows a failure before reading.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Alvero.Trader.Framework.CheckExeVersionWS1
{
    /// <summary>
    /// SOAP client of the update web service: the providers' addresses for a serial and the upgrade check.
    /// </summary>
    [WebServiceBinding(Name = "MTOMSoap", Namespace = MTOM.Ns)]
    public class MTOM : SoapHttpClientProtocol
    {
        /// <summary>
        /// Shared by the binding, both SOAP actions and every XmlType, so all request and reply
        /// elements sit in one namespace; it must match the service's namespace.
        /// </summary>
        public const string Ns = "urn:alvero-mtom";

        /// <summary>
        /// Each callback is created lazily on the first async call of its operation and reused
        /// after that.
        /// </summary>
        private SendOrPostCallback getProviderSettingsOperationCompleted;
        private SendOrPostCallback checkForUpgradeFilesOperationCompleted;

        public event GetProviderSettingsCompletedEventHandler GetProviderSettingsCompleted;
        public event CheckForUpgradeFilesCompletedEventHandler CheckForUpgradeFilesCompleted;

        /// <summary>
        /// The service address: app setting "MtomWebServiceUrl", else the local update service.
        /// </summary>
        public MTOM()
        {
            // The app setting wins when present; otherwise a fixed local address is used. Url can
            // still be changed after construction.
            Url = ConfigurationManager.AppSettings["MtomWebServiceUrl"] ?? "http://127.0.0.1:8082/MTOM.asmx";
        }

        /// <summary>
        /// The SOAP action is the namespace plus the operation name. Invoke finds this method's
        /// SOAP metadata by the name string, so the string must match the method name.
        /// </summary>
        [SoapDocumentMethod(Ns + "/GetProviderSettings", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public ProviderSettings[] GetProviderSettings(string serialNumber)
        {
            // The reply's return value is element 0.
            return (ProviderSettings[])Invoke("GetProviderSettings", new object[] { serialNumber })[0];
        }

        public void GetProviderSettingsAsync(string serialNumber)
        {
            if (getProviderSettingsOperationCompleted == null)
                getProviderSettingsOperationCompleted = new SendOrPostCallback(OnGetProviderSettingsOperationCompleted);
            // No user state is passed, so UserState in the completed args is null.
            InvokeAsync("GetProviderSettings", new object[] { serialNumber }, getProviderSettingsOperationCompleted, null);
        }

        private void OnGetProviderSettingsOperationCompleted(object arg)
        {
            // Without a subscriber the result is dropped. The callback is posted through the async
            // operation's context, so a call started on the UI thread completes on that thread.
            if (GetProviderSettingsCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                GetProviderSettingsCompleted(this, new GetProviderSettingsCompletedEventArgs(invokeArgs.Results,
                    invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the program's files with their dates; answers whether the serial is valid and an upgrade is available.
        /// </summary>
        [SoapDocumentMethod(Ns + "/CheckForUpgradeFiles", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public CheckFileUpgradesReturnTable CheckForUpgradeFiles(string serialNumber, string version, string os, CheckUpgradeDataFiles[] files)
        {
            // Arguments go in the order of the method's parameters, which the request serializes
            // by name.
            return (CheckFileUpgradesReturnTable)Invoke("CheckForUpgradeFiles", new object[] { serialNumber, version, os, files })[0];
        }

        public void CheckForUpgradeFilesAsync(string serialNumber, string version, string os, CheckUpgradeDataFiles[] files)
        {
            if (checkForUpgradeFilesOperationCompleted == null)
                checkForUpgradeFilesOperationCompleted = new SendOrPostCallback(OnCheckForUpgradeFilesOperationCompleted);
            // Same argument order as the blocking call, and again with no user state.
            InvokeAsync("CheckForUpgradeFiles", new object[] { serialNumber, version, os, files }, checkForUpgradeFilesOperationCompleted, null);
        }

        private void OnCheckForUpgradeFilesOperationCompleted(object arg)
        {
            if (CheckForUpgradeFilesCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                CheckForUpgradeFilesCompleted(this, new CheckForUpgradeFilesCompletedEventArgs(invokeArgs.Results,
                    invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    /// <summary>
    /// Reply item of GetProviderSettings: one address and port per entry.
    /// </summary>
    [XmlType(Namespace = MTOM.Ns)]
    public class ProviderSettings
    {
        public int ProviderKey { get; set; }
        public int Port { get; set; }
        public string IpAddress { get; set; }
    }

    /// <summary>
    /// Request item of CheckForUpgradeFiles: a file name and its creation time.
    /// </summary>
    [XmlType(Namespace = MTOM.Ns)]
    public class CheckUpgradeDataFiles
    {
        public string FileName { get; set; }
        public DateTime FileDateCreated { get; set; }
    }

    /// <summary>
    /// Reply of CheckForUpgradeFiles, with the two answers as flags.
    /// </summary>
    [XmlType(Namespace = MTOM.Ns)]
    public class CheckFileUpgradesReturnTable
    {
        public bool ValidSerial { get; set; }
        public bool UpgradeAvailable { get; set; }
    }

    public class GetProviderSettingsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        /// <summary>
        /// Only the client creates these; results is the raw reply array from the invoke.
        /// </summary>
        internal GetProviderSettingsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ProviderSettings[] Result
        {
            get
            {
                // Throws a wrapped Error, or InvalidOperationException if cancelled, so results is
                // never read after a failed or cancelled call.
                RaiseExceptionIfNecessary();
                return (ProviderSettings[])results[0];
            }
        }
    }

    public class CheckForUpgradeFilesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CheckForUpgradeFilesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public CheckFileUpgradesReturnTable Result
        {
            get
            {
                // Same guard as GetProviderSettingsCompletedEventArgs.Result before the cast.
                RaiseExceptionIfNecessary();
                return (CheckFileUpgradesReturnTable)results[0];
            }
        }
    }

    // The service's other operations, named by the delegates of the generated reference; the program does not call them.
    public class CheckFileHashCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal CheckFileHashCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class CheckForUpgradeCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal CheckForUpgradeCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class DownloadChunkCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DownloadChunkCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class GetFileSizeCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetFileSizeCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class GetMaxRequestLengthCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetMaxRequestLengthCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public class GetUpdateTablesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetUpdateTablesCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}

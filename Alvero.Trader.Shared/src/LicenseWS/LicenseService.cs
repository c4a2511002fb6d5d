/*
 * Client proxy for the licence web service, built on SoapHttpClientProtocol. Each operation packs
 * its arguments into an object array in parameter order, sends them as a SOAP document call in the
 * service namespace, and unpacks the answer array by position. The synchronous methods block on
 * Invoke and return the first result element as the bool answer, and ValidateLicense also copies
 * the second element into its out parameter. The Async variants start InvokeAsync with a callback
 * created once per instance. If a handler is attached, that callback wraps the outcome in a
 * completed-event-args object whose properties throw on error or cancellation before returning
 * results.
 */
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Alvero.Trader.Shared.LicenseWS
{
    /// <summary>
    /// SOAP client of the licence web service. ValidateSerial checks that a serial number exists;
    /// ValidateLicense performs a LicenseAction for a registration and answers whether the
    /// service accepted it and, for Validate and Register, the licence level granted.
    /// </summary>
    [WebServiceBinding(Name = "LicenseServiceSoap", Namespace = LicenseService.Namespace)]
    public class LicenseService : SoapHttpClientProtocol
    {
        public const string Namespace = "http://www.xheo.com/licensing/v3_0";

        private SendOrPostCallback validateLicenseOperationCompleted;
        private SendOrPostCallback validateSerialOperationCompleted;

        public event ValidateLicenseCompletedEventHandler ValidateLicenseCompleted;
        public event ValidateSerialCompletedEventHandler ValidateSerialCompleted;

        public LicenseService(string url)
        {
            // The endpoint comes only from the constructor; LicenseManagerV2 passes its configured
            // service address and then sets a 30 second timeout.
            this.Url = url;
        }

        [SoapDocumentMethod(Namespace + "/ValidateLicense", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public bool ValidateLicense(LicenseAction action, string serialNumber, string name, string organization,
            string idNumber, string email, string contactNumber, string mobile, string applicationFlavour,
            string applicationVersion, out int licenseLevel)
        {
            // The argument order must match the service's parameter order. results[0] is the
            // return value and results[1] the out level, so a reply missing either element fails
            // on the casts below.
            object[] results = this.Invoke("ValidateLicense", new object[] { action, serialNumber, name, organization,
                idNumber, email, contactNumber, mobile, applicationFlavour, applicationVersion });
            licenseLevel = (int)results[1];
            return (bool)results[0];
        }

        public void ValidateLicenseAsync(LicenseAction action, string serialNumber, string name, string organization,
            string idNumber, string email, string contactNumber, string mobile, string applicationFlavour,
            string applicationVersion, object userState)
        {
            // The callback delegate is created on first use and reused for later calls on the same
            // instance.
            if (this.validateLicenseOperationCompleted == null)
                this.validateLicenseOperationCompleted = new SendOrPostCallback(this.OnValidateLicenseOperationCompleted);
            this.InvokeAsync("ValidateLicense", new object[] { action, serialNumber, name, organization, idNumber,
                email, contactNumber, mobile, applicationFlavour, applicationVersion },
                this.validateLicenseOperationCompleted, userState);
        }

        private void OnValidateLicenseOperationCompleted(object arg)
        {
            // With no handler attached, the outcome, including any error, is dropped.
            if (this.ValidateLicenseCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.ValidateLicenseCompleted(this, new ValidateLicenseCompletedEventArgs(invokeArgs.Results,
                    invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod(Namespace + "/ValidateSerial", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public bool ValidateSerial(string serialNumber, string applicationFlavour)
        {
            // ValidateSerial has no out parameters, so only results[0] is read.
            object[] results = this.Invoke("ValidateSerial", new object[] { serialNumber, applicationFlavour });
            return (bool)results[0];
        }

        public void ValidateSerialAsync(string serialNumber, string applicationFlavour, object userState)
        {
            if (this.validateSerialOperationCompleted == null)
                this.validateSerialOperationCompleted = new SendOrPostCallback(this.OnValidateSerialOperationCompleted);
            this.InvokeAsync("ValidateSerial", new object[] { serialNumber, applicationFlavour },
                this.validateSerialOperationCompleted, userState);
        }

        private void OnValidateSerialOperationCompleted(object arg)
        {
            if (this.ValidateSerialCompleted != null)
            {
                InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
                this.ValidateSerialCompleted(this, new ValidateSerialCompletedEventArgs(invokeArgs.Results,
                    invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    public class ValidateLicenseCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ValidateLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                // RaiseExceptionIfNecessary throws when the call failed or was cancelled, so
                // Result never returns a value from such a call.
                this.RaiseExceptionIfNecessary();
                return (bool)this.results[0];
            }
        }

        public int licenseLevel
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                // The out level of ValidateLicense, taken from the same position as in the
                // synchronous call.
                return (int)this.results[1];
            }
        }
    }

    public class ValidateSerialCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ValidateSerialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (bool)this.results[0];
            }
        }
    }
}

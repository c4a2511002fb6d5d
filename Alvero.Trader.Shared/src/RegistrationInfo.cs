/*
 * Plain holder of the seven registration strings that LicenseManagerV2 sends to the licence
 * service and writes to its local file; each field is null until set.
 */
using System;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The details a user registers the product with.
    /// </summary>
    [Serializable]
    public class RegistrationInfo
    {
        /// <summary>
        /// LicenseManagerV2 stores these fields after the deactivation flag, in the order Name,
        /// Organization, SerialNumber, IdNumber, Email, ContactNumber, Mobile.
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string organization;
        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }
        /// <summary>
        /// LicenseManagerV2.SerialNumber turns a null value here into an empty string.
        /// </summary>
        private string serialNumber;
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        private string idNumber;
        public string IdNumber
        {
            get { return idNumber; }
            set { idNumber = value; }
        }
        private string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string contactNumber;
        public string ContactNumber
        {
            get { return contactNumber; }
            set { contactNumber = value; }
        }
        private string mobile;
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
    }
}

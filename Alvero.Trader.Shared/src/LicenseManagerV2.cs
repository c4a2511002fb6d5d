using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Alvero.Serialization.Fast;
using Alvero.Trader.Shared.LicenseWS;
using NLog;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The product licence. Registration details are kept in data\License.alvero; the licence
    /// itself comes only from the licence web service, which validates those details at every
    /// check. Without its answer the product stays unlicensed at NoLevel.
    /// </summary>
    public static class LicenseManagerV2
    {
        static Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The licence web service address: app setting "LicenseServiceUrl", else the vendor's.
        /// </summary>
        private static string licenseServiceUrl = ConfigurationManager.AppSettings["LicenseServiceUrl"]
            ?? "http://www.vendor.example/LicenseServer/Serial.asmx";
        public static string LicenseServiceUrl
        {
            get { return licenseServiceUrl; }
            set { licenseServiceUrl = value; }
        }

        private static AppFlavour applicationFlavour;
        public static AppFlavour ApplicationFlavour
        {
            get { return applicationFlavour; }
            set { applicationFlavour = value; }
        }

        private static string applicationVersion = string.Empty;
        public static string ApplicationVersion
        {
            get { return applicationVersion; }
            set { applicationVersion = value; }
        }

        private static bool licensed = false;
        public static bool Licensed
        {
            get { return licensed; }
        }

        private static LicenseLevels licenseLevel = LicenseLevels.NoLevel;
        public static LicenseLevels LicenseLevel
        {
            get { return licenseLevel; }
        }

        private static bool loaded = false;
        private static bool deActivated = false;
        /// <summary>
        /// The serial number was deactivated; the local details are kept for a new registration.
        /// </summary>
        public static bool DeActivated
        {
            get { LoadLocal(); return deActivated; }
        }

        private static RegistrationInfo localRegistrationInformation;
        /// <summary>
        /// The locally kept registration details, or null before any registration.
        /// </summary>
        public static RegistrationInfo LocalRegistrationInformation
        {
            get { LoadLocal(); return localRegistrationInformation; }
        }

        /// <summary>
        /// The registered serial number, or an empty string.
        /// </summary>
        public static string SerialNumber
        {
            get
            {
                RegistrationInfo ri = LocalRegistrationInformation;
                return ri == null || ri.SerialNumber == null ? string.Empty : ri.SerialNumber;
            }
        }

        private static string LicenseFile
        {
            get { return PathSettings.SettingsPath + "License.alvero"; }
        }

        /// <summary>
        /// Validates the local registration with the licence service. showErrors shows the user
        /// why the service could not be asked.
        /// </summary>
        public static bool ValidateLicense(bool showErrors)
        {
            Revoke();
            RegistrationInfo ri = LocalRegistrationInformation;
            if (ri == null || deActivated)
                return false;
            try
            {
                Ask(LicenseAction.Validate, ri);
            }
            catch (Exception ex)
            {
                log.Error("License validation failed: " + ex.Message);
                if (showErrors)
                    MessageBox.Show("The license server could not validate your license:\r\n" + ex.Message,
                        "License", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return licensed;
        }

        /// <summary>
        /// Keeps the details locally, then registers them with the licence service.
        /// </summary>
        public static bool RegisterUser(RegistrationInfo ri)
        {
            Revoke();
            localRegistrationInformation = ri;
            deActivated = false;
            loaded = true;
            SaveLocal();
            try
            {
                if (Service().ValidateSerial(ri.SerialNumber, applicationFlavour.ToString()))
                    Ask(LicenseAction.Register, ri);
            }
            catch (Exception ex)
            {
                log.Error("Registration failed: " + ex.Message);
            }
            return licensed;
        }

        /// <summary>
        /// True when licensed at level or above.
        /// </summary>
        public static bool Rights(LicenseLevels level)
        {
            return licensed && licenseLevel >= level;
        }

        /// <summary>
        /// Forgets the local registration, so the product asks for a new one on next start.
        /// </summary>
        public static bool ResetLicense()
        {
            Revoke();
            try
            {
                if (File.Exists(LicenseFile))
                    File.Delete(LicenseFile);
                localRegistrationInformation = null;
                deActivated = false;
                loaded = true;
                return true;
            }
            catch (Exception ex)
            {
                log.Error("License reset failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Asks the licence service to deactivate the serial number; the details stay local.
        /// </summary>
        public static bool DeactivateSerialNumber()
        {
            RegistrationInfo ri = LocalRegistrationInformation;
            if (ri == null)
                return false;
            try
            {
                int level;
                if (!Call(LicenseAction.DeActivate, ri, out level))
                    return false;
                Revoke();
                deActivated = true;
                SaveLocal();
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Deactivation failed: " + ex.Message);
                return false;
            }
        }

        private static LicenseService Service()
        {
            LicenseService ws = new LicenseService(licenseServiceUrl);
            ws.Timeout = 30000;
            return ws;
        }

        private static bool Call(LicenseAction action, RegistrationInfo ri, out int level)
        {
            return Service().ValidateLicense(action, ri.SerialNumber, ri.Name, ri.Organization, ri.IdNumber,
                ri.Email, ri.ContactNumber, ri.Mobile, applicationFlavour.ToString(), applicationVersion, out level);
        }

        /// <summary>
        /// Licensed only when the service accepts and grants a level above NoLevel.
        /// </summary>
        private static void Ask(LicenseAction action, RegistrationInfo ri)
        {
            int level;
            if (Call(action, ri, out level) && level > (int)LicenseLevels.NoLevel
                && Enum.IsDefined(typeof(LicenseLevels), level))
            {
                licenseLevel = (LicenseLevels)level;
                licensed = true;
            }
        }

        private static void Revoke()
        {
            licensed = false;
            licenseLevel = LicenseLevels.NoLevel;
        }

        private static void LoadLocal()
        {
            if (loaded)
                return;
            loaded = true;
            try
            {
                if (!File.Exists(LicenseFile))
                    return;
                using (SerializationReader sr = new SerializationReader(File.OpenRead(LicenseFile)))
                {
                    deActivated = sr.ReadBoolean();
                    RegistrationInfo ri = new RegistrationInfo();
                    ri.Name = sr.ReadStringDirect();
                    ri.Organization = sr.ReadStringDirect();
                    ri.SerialNumber = sr.ReadStringDirect();
                    ri.IdNumber = sr.ReadStringDirect();
                    ri.Email = sr.ReadStringDirect();
                    ri.ContactNumber = sr.ReadStringDirect();
                    ri.Mobile = sr.ReadStringDirect();
                    localRegistrationInformation = ri;
                }
            }
            catch (Exception ex)
            {
                log.Error("Reading the registration failed: " + ex.Message);
            }
        }

        private static void SaveLocal()
        {
            try
            {
                RegistrationInfo ri = localRegistrationInformation;
                using (SerializationWriter sw = new SerializationWriter(File.Create(LicenseFile)))
                {
                    sw.Write(deActivated);
                    sw.WriteStringDirect(ri.Name);
                    sw.WriteStringDirect(ri.Organization);
                    sw.WriteStringDirect(ri.SerialNumber);
                    sw.WriteStringDirect(ri.IdNumber);
                    sw.WriteStringDirect(ri.Email);
                    sw.WriteStringDirect(ri.ContactNumber);
                    sw.WriteStringDirect(ri.Mobile);
                }
            }
            catch (Exception ex)
            {
                log.Error("Saving the registration failed: " + ex.Message);
            }
        }
    }
}

using System;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace MTOM_Library.MtomWebService
{
    /// <summary>
    /// SOAP client of the update web service: update lists, upgrade checks and file chunks.
    /// </summary>
    [WebServiceBinding(Name = "MTOMSoap", Namespace = MTOM.Ns)]
    public class MTOM : SoapHttpClientProtocol
    {
        public const string Ns = "urn:alvero-mtom";

        private static string serviceUrl = ConfigurationManager.AppSettings["MtomWebServiceUrl"] ?? "http://127.0.0.1:8082/MTOM.asmx";

        /// <summary>
        /// The service address: app setting "MtomWebServiceUrl", else the local update service.
        /// </summary>
        public static string ServiceUrl
        {
            get { return serviceUrl; }
            set { serviceUrl = value; }
        }

        public MTOM()
        {
            Url = serviceUrl;
        }

        /// <summary>
        /// Sends the last update date of each type; returns the files newer than it, per type.
        /// </summary>
        [SoapDocumentMethod(Ns + "/GetUpdateTables", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public UpdateReturnTable[] GetUpdateTables(string serialNumber, UpdateTable[] tables)
        {
            return (UpdateReturnTable[])Invoke("GetUpdateTables", new object[] { serialNumber, tables })[0];
        }

        /// <summary>
        /// Sends the program's files with their dates; returns the newer files and release notes.
        /// </summary>
        [SoapDocumentMethod(Ns + "/CheckForUpgradeFiles", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public CheckFileUpgradesReturnTable CheckForUpgradeFiles(string serialNumber, string version, string os, CheckUpgradeDataFiles[] files)
        {
            return (CheckFileUpgradesReturnTable)Invoke("CheckForUpgradeFiles", new object[] { serialNumber, version, os, files })[0];
        }

        [SoapDocumentMethod(Ns + "/GetFileSize", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public long GetFileSize(string fileName)
        {
            return (long)Invoke("GetFileSize", new object[] { fileName })[0];
        }

        /// <summary>
        /// Up to bufferSize bytes of the file from offset; empty past its end.
        /// </summary>
        [SoapDocumentMethod(Ns + "/DownloadChunk", RequestNamespace = Ns, ResponseNamespace = Ns)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] DownloadChunk(string fileName, long offset, int bufferSize)
        {
            return (byte[])Invoke("DownloadChunk", new object[] { fileName, offset, bufferSize })[0];
        }
    }

    [XmlType(Namespace = MTOM.Ns)]
    public class UpdateTable
    {
        public string Type { get; set; }
        public DateTime LastUpdateDate { get; set; }
    }

    [XmlType(Namespace = MTOM.Ns)]
    public class UpdateReturnTable
    {
        public string Type { get; set; }
        public FileUpdate[] FileUpdates { get; set; }
    }

    [XmlType(Namespace = MTOM.Ns)]
    public class FileUpdate
    {
        public string FileName { get; set; }
        public int FileSize { get; set; }
    }

    [XmlType(Namespace = MTOM.Ns)]
    public class CheckUpgradeDataFiles
    {
        public string FileName { get; set; }
        public DateTime FileDateCreated { get; set; }
    }

    [XmlType(Namespace = MTOM.Ns)]
    public class CheckFileUpgradesReturnTable
    {
        public bool UpgradeAvailable { get; set; }
        public FileUpgrades[] FileUpgrades { get; set; }
        public string ReleaseNotes { get; set; }
    }

    [XmlType(Namespace = MTOM.Ns)]
    public class FileUpgrades
    {
        public string FileName { get; set; }
        public int FileSize { get; set; }
    }
}

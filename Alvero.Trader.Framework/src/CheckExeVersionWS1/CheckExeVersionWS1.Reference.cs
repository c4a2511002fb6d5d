namespace Alvero.Trader.Framework.CheckExeVersionWS1
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void CheckFileHashCompletedEventHandler(object sender, CheckFileHashCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void CheckForUpgradeCompletedEventHandler(object sender, CheckForUpgradeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void CheckForUpgradeFilesCompletedEventHandler(object sender, CheckForUpgradeFilesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void DownloadChunkCompletedEventHandler(object sender, DownloadChunkCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void GetFileSizeCompletedEventHandler(object sender, GetFileSizeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void GetMaxRequestLengthCompletedEventHandler(object sender, GetMaxRequestLengthCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void GetProviderSettingsCompletedEventHandler(object sender, GetProviderSettingsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void GetUpdateTablesCompletedEventHandler(object sender, GetUpdateTablesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.6.30.0")]
    public delegate void PingCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}

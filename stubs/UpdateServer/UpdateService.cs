// Stands in for the update web service (namespace urn:alvero-mtom): an HttpListener on 127.0.0.1
// answering the SOAP calls GetUpdateTables, CheckForUpgradeFiles, GetFileSize, DownloadChunk and
// GetProviderSettings from the files of a folder. Data updates lie in <folder>/update named
// yyyy-MM-dd.<type> (e.g. 2026-12-01.iacti); program upgrade files lie in <folder>/upgrade, with
// release notes in <folder>/upgrade/notes.txt (not offered as a file). The serials it knows are in
// <folder>/serials.txt, one a line; the provider addresses it gives them in <folder>/providers.txt,
// one "key,address,port" a line.
namespace UpdateServer
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Xml;

    public class UpdateService : IDisposable
    {
        private const string Ns = "urn:alvero-mtom";
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        public UpdateService(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "UpdateServer" }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>");
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlElement call = (XmlElement)request.DocumentElement[ "Body", Soap].FirstChild;
            string result;
            switch (call.LocalName)
            {
                case "GetUpdateTables":
                    result = GetUpdateTables(call);
                    break;
                case "CheckForUpgradeFiles":
                    result = CheckForUpgradeFiles(call);
                    break;
                case "GetFileSize":
                    result = new FileInfo(Local(Arg(call, "fileName"))).Length.ToString(CultureInfo.InvariantCulture);
                    break;
                case "GetProviderSettings":
                    result = GetProviderSettings(Arg(call, "serialNumber"));
                    break;
                case "DownloadChunk":
                    result = Convert.ToBase64String(Chunk(Local(Arg(call, "fileName")), long.Parse(Arg(call, "offset")), int.Parse(Arg(call, "bufferSize"))));
                    break;
                default:
                    throw new InvalidOperationException("Unknown call " + call.LocalName);
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + call.LocalName);
            Reply(context, 200, "<" + call.LocalName + "Response xmlns=\"" + Ns + "\"><" + call.LocalName + "Result>" + result + "</" + call.LocalName + "Result></" + call.LocalName + "Response>");
        }

        /// <summary>
        /// Per type asked for, the update files of that extension dated after its last update.
        /// </summary>
        private string GetUpdateTables(XmlElement call)
        {
            StringBuilder sb = new StringBuilder();
            string dir = Path.Combine(folder, "update");
            foreach (XmlElement table in call["tables", Ns].ChildNodes)
            {
                string type = table["Type", Ns].InnerText;
                DateTime last = XmlConvert.ToDateTime(table["LastUpdateDate", Ns].InnerText, XmlDateTimeSerializationMode.Unspecified);
                sb.Append("<UpdateReturnTable><Type>" + SecurityElement.Escape(type) + "</Type><FileUpdates>");
                if (Directory.Exists(dir))
                {
                    foreach (string file in Directory.GetFiles(dir, "*." + type))
                    {
                        DateTime date;
                        if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) && date > last)
                            sb.Append(FileEntry("FileUpdate", file));
                    }
                }
                sb.Append("</FileUpdates></UpdateReturnTable>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// The upgrade files the client lacks or holds older than the served copy.
        /// </summary>
        private string CheckForUpgradeFiles(XmlElement call)
        {
            string dir = Path.Combine(folder, "upgrade");
            StringBuilder files = new StringBuilder();
            int count = 0;
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir))
                {
                    string name = Path.GetFileName(file);
                    if (name == "notes.txt") continue;
                    bool newer = true;
                    foreach (XmlElement have in call["files", Ns].ChildNodes)
                    {
                        if (string.Equals(have["FileName", Ns].InnerText, name, StringComparison.OrdinalIgnoreCase)
                            && XmlConvert.ToDateTime(have["FileDateCreated", Ns].InnerText, XmlDateTimeSerializationMode.Local) >= File.GetLastWriteTime(file))
                            newer = false;
                    }
                    if (!newer) continue;
                    files.Append(FileEntry("FileUpgrades", file));
                    count++;
                }
            }
            string notes = Path.Combine(dir, "notes.txt");
            return "<ValidSerial>" + (Known(Arg(call, "serialNumber")) ? "true" : "false") + "</ValidSerial>"
                + "<UpgradeAvailable>" + (count > 0 ? "true" : "false") + "</UpgradeAvailable><FileUpgrades>" + files
                + "</FileUpgrades><ReleaseNotes>" + SecurityElement.Escape(File.Exists(notes) ? File.ReadAllText(notes) : "") + "</ReleaseNotes>";
        }

        /// <summary>
        /// The providers' addresses, for a serial the service knows.
        /// </summary>
        private string GetProviderSettings(string serial)
        {
            StringBuilder sb = new StringBuilder();
            string file = Path.Combine(folder, "providers.txt");
            if (Known(serial) && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] fields = line.Split(',');
                    if (fields.Length < 3) continue;
                    sb.Append("<ProviderSettings><ProviderKey>" + int.Parse(fields[0]) + "</ProviderKey><Port>" + int.Parse(fields[2])
                        + "</Port><IpAddress>" + SecurityElement.Escape(fields[1].Trim()) + "</IpAddress></ProviderSettings>");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// True for a serial listed in serials.txt.
        /// </summary>
        private bool Known(string serial)
        {
            string file = Path.Combine(folder, "serials.txt");
            return File.Exists(file) && Array.Exists(File.ReadAllLines(file), s => s.Trim() == serial);
        }

        /// <summary>
        /// A file named by its bare name, which the client saves it under.
        /// </summary>
        private string FileEntry(string element, string file)
        {
            string name = Path.GetFileName(file);
            return "<" + element + "><FileName>" + SecurityElement.Escape(name) + "</FileName><FileSize>" + new FileInfo(file).Length + "</FileSize></" + element + ">";
        }

        /// <summary>
        /// The served file of that name, from the update or the upgrade folder.
        /// </summary>
        private string Local(string name)
        {
            name = Path.GetFileName(name.Replace('\\', '/'));
            foreach (string sub in new[] { "update", "upgrade" })
            {
                string path = Path.Combine(folder, sub, name);
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException("Not served: " + name);
        }

        private static byte[] Chunk(string path, long offset, int size)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                if (offset >= fs.Length) return new byte[0];
                fs.Position = offset;
                byte[] buffer = new byte[Math.Min(size, fs.Length - offset)];
                int read = 0;
                while (read < buffer.Length) read += fs.Read(buffer, read, buffer.Length - read);
                return buffer;
            }
        }

        private static string Arg(XmlElement call, string name)
        {
            return call[name, Ns].InnerText;
        }

        private static void Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"" + Soap + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}

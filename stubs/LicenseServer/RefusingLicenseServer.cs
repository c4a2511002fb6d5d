// Stands in for the licence web service (namespace http://www.xheo.com/licensing/v3_0): an
// HttpListener on 127.0.0.1 that answers the SOAP calls ValidateSerial and ValidateLicense, and
// refuses every one of them. The real service can't be had, so nothing is ever licensed here.
namespace LicenseServer
{
    using System;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml;

    /// <summary>
    /// Serves http://127.0.0.1:port/ until stopped; every request gets a refusal.
    /// </summary>
    public class RefusingLicenseServer : IDisposable
    {
        private const string Ns = "http://www.xheo.com/licensing/v3_0";
        private readonly HttpListener listener = new HttpListener();
        private int requests;

        public RefusingLicenseServer(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "LicenseServer" }.Start();
        }

        /// <summary>
        /// The number of SOAP calls answered so far.
        /// </summary>
        public int Requests
        {
            get { return requests; }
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
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string method = null;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlNode body = request.DocumentElement["Body", "http://schemas.xmlsoap.org/soap/envelope/"];
                if (body != null && body.FirstChild != null)
                    method = body.FirstChild.LocalName;
            }
            catch (XmlException)
            {
            }
            string result;
            switch (method)
            {
                case "ValidateSerial":
                    result = "<ValidateSerialResult>false</ValidateSerialResult>";
                    break;
                case "ValidateLicense":
                    result = "<ValidateLicenseResult>false</ValidateLicenseResult><licenseLevel>0</licenseLevel>";
                    break;
                default:
                    Reply(context, 500, "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown call</faultstring></soap:Fault>");
                    return;
            }
            Interlocked.Increment(ref requests);
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " refused " + method);
            Reply(context, 200, "<" + method + "Response xmlns=\"" + Ns + "\">" + result + "</" + method + "Response>");
        }

        private static void Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                body + "</soap:Body></soap:Envelope>");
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

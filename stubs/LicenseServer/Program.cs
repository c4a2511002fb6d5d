// Stands in for the licence web service host: runs RefusingLicenseServer on 127.0.0.1 at the
// port given (default 8081) until Enter is pressed.
namespace LicenseServer
{
    using System;

    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8081;
            using (new RefusingLicenseServer(port))
            {
                Console.WriteLine("Licence stand-in on http://127.0.0.1:" + port + "/ refuses every licence. Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}

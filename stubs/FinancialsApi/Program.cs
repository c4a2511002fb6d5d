// Starts the financials REST API stand-in: FinancialsApi.exe <data folder> [key] [prefix].
using System;

namespace FinancialsApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "data";
            string key = args.Length > 1 ? args[1] : "test";
            string prefix = args.Length > 2 ? args[2] : "http://localhost:54311/api/";
            FinancialsApiServer server = new FinancialsApiServer(folder, key, prefix);
            server.Start();
            Console.WriteLine("Financials API on " + prefix + " serving " + folder + "; press Enter to stop.");
            Console.ReadLine();
            server.Stop();
        }
    }
}

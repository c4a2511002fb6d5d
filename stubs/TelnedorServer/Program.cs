// Stands in for the Telnedor trading server: starts TradingServer and feeds it the lines of a
// data file, then those of standard input.
using System;
using System.IO;
using System.Threading;

namespace TelnedorServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: TelnedorServer.exe <port> <users file> [data file]");
                return;
            }
            TradingServer server = new TradingServer(int.Parse(args[0]), args[1]);
            server.Received += (msgnr, msg) => Console.WriteLine("Received " + msgnr + ": " + msg);
            server.Start();
            Console.WriteLine("Telnedor server listening on 127.0.0.1:" + server.Port);
            if (args.Length > 2)
            {
                foreach (string line in File.ReadLines(args[2]))
                {
                    Feed(server, line);
                }
            }
            string input;
            while ((input = Console.ReadLine()) != null)
            {
                Feed(server, input);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Feed(TradingServer server, string line)
        {
            try
            {
                server.Process(line);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Line skipped: " + line + " (" + ex.Message + ")");
            }
        }
    }
}

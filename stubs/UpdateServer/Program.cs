// Stands in for the update web service host: runs UpdateService on 127.0.0.1 at the port given
// (default 8082), serving the folder given, until Enter is pressed.
namespace UpdateServer
{
    using System;

    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            int port = args.Length > 1 ? int.Parse(args[1]) : 8082;
            using (new UpdateService(folder, port))
            {
                Console.WriteLine("Update stand-in on http://127.0.0.1:" + port + "/MTOM.asmx serves " + folder + ". Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}

// Stand-in for the BeeFinity article-catalogue web service: the console program that serves a data file.
using System;
using System.Threading;

namespace BeeFinityServer
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: the data file, then the port (a free one when left out).
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: BeeFinityServer.exe <data.json> [port]");
                return 1;
            }
            var server = new CatalogueServer(args[0], args.Length > 1 ? int.Parse(args[1]) : CatalogueServer.FreePort());
            server.Start();
            Console.WriteLine(server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

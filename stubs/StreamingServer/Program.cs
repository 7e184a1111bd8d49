// Part of the stand-in for the streaming server (it commands encoders, so it is not rebuilt): see README.
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace StandInServer
{
    /// <summary>
    /// Stand-in for the real streaming server (which commands encoders and is not rebuilt):
    /// mono StreamingServer.exe 127.0.0.1 &lt;port&gt; &lt;config&gt; [--cert file.pfx [password]]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: StreamingServer.exe <address> <port> <config.json> [--cert file.pfx [password]]");
                return 2;
            }
            X509Certificate2 certificate = null;
            int cert = Array.IndexOf(args, "--cert");
            if (cert >= 0)
                certificate = new X509Certificate2(args[cert + 1], cert + 2 < args.Length ? args[cert + 2] : "");
            var server = new StreamingServer(IPAddress.Parse(args[0]), int.Parse(args[1]), args[2], certificate);
            server.Start();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

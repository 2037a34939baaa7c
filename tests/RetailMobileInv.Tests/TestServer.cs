/*
 * Starts the store server on a free loopback port and writes that host and port into GlobalConfig,
 * so the sync under test connects to it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using RetailMobile;

namespace RetailMobileInv.Tests
{
    /// <summary>
    /// Runs the store server stand-in on a free loopback port and points the program's settings
    /// at it.
    /// </summary>
    internal static class TestServer
    {
        public static string DataDir
        {
            // Five levels up from the test binaries, to the server's data in the repository.
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/StoreServer/data")); }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the server can
            // bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static StoreServer.StoreServer Start(string dataDir, string uploadsDir)
        {
            int port = FreePort();
            StoreServer.StoreServer server = new StoreServer.StoreServer(port, dataDir, uploadsDir);
            server.Start();
            GlobalConfig.Instance.RetailMobileWebServiceHost = "127.0.0.1";
            GlobalConfig.Instance.RetailMobileWebServicePort = port.ToString();
            return server;
        }
    }
}

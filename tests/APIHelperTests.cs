using EvnoFen.Helper;
using EvnoFen.Models;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace EvnoFen.Tests
{
    public class APIHelperTests
    {
        /// <summary>
        /// Port 0 makes the OS pick an unused port; it is released at once so the server can bind
        /// it.
        /// </summary>
        private static int FreeLoopbackPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void GetHostInfoReadsTheStandInsReplyAndFailsSafelyWhereNothingListens()
        {
            int port = FreeLoopbackPort();
            string serverPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HostInfoServer.exe");
            string serverArgs = "127.0.0.1 " + port + " /update/2.0 true";
            // Under Mono the executable runs through the mono host, its path quoted.
            bool onMono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo startInfo = new ProcessStartInfo(onMono ? "mono" : serverPath, onMono ? "\"" + serverPath + "\" " + serverArgs : serverArgs)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };

            using (Process server = Process.Start(startInfo))
            {
                try
                {
                    // Blocks until the server's first line, so no request goes out before it
                    // listens.
                    Assert.StartsWith("listening", server.StandardOutput.ReadLine());

                    APIHelper.method = "http";
                    APIHelper.testDomain = "127.0.0.1:" + port;
                    RepData repData = APIHelper.GetHostInfo();

                    Assert.False(repData.isExcept);
                    Assert.Equal("Y", repData.result.ToString());
                    Assert.Equal("/update/2.0", APIHelper.updatePath);
                    Assert.True(APIHelper.isUpdateRequired);
                }
                finally
                {
                    // In finally so a failed assertion never leaves the server process running.
                    server.Kill();
                }
            }

            // A fresh port with nothing bound, so the request cannot connect.
            APIHelper.testDomain = "127.0.0.1:" + FreeLoopbackPort();
            RepData failed = APIHelper.GetHostInfo();

            // A failed call sets isExcept but still returns a non-null result.
            Assert.True(failed.isExcept);
            Assert.NotNull(failed.result);
        }
    }
}

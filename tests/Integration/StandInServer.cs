/*
 * Starts an ASP.NET host under mono for one folder under stubs and waits until it answers HTTP, so
 * tests can call it at BaseUrl. The constructor picks a free loopback port, writes a settings file
 * for the host and starts the process. It then polls a probe page until the host responds. Each
 * subclass fixes the folder name and the probe page. Dispose kills the process and waits for it to
 * end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Beldavia.Platform;

namespace Beldavia.Tests.Integration
{
    /// <summary>Serves a stand-in's ASP.NET folder (stubs/NAME, its bin/AspNetHost.exe) on a free 127.0.0.1 port while the tests run.</summary>
    public abstract class StandInServer : IDisposable
    {
        private readonly Process _process;

        protected StandInServer(string stub, string probePage)
        {
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped at once so the host process can bind that number itself.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Goes four levels up from the test output folder, then into stubs/NAME. GetFullPath
            // resolves the .. segments, so the host gets an absolute root.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs", stub));
            // The stand-in reads the tests' settings (its users) with the tests' data folder (what it keeps).
            string settings = Path.Combine(HostSettings.DataFolder, stub + ".settings");
            // Written before Process.Start because the host reads this file when it starts,
            // through the BELDAVIA_SETTINGS variable. It is the tests' settings text followed by a
            // DataFolder line.
            File.WriteAllText(settings, File.ReadAllText(HostSettings.FilePath) + Environment.NewLine + "DataFolder = " + HostSettings.DataFolder + Environment.NewLine);
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" --address 127.0.0.1 --port {1} --root \"{2}\"", Path.Combine(root, "bin/AspNetHost.exe"), port, root))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["BELDAVIA_SETTINGS"] = settings;
            _process = Process.Start(start);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // Polls the probe page every 200 ms. Any HTTP error status still proves the server is
            // listening. A failure with no response, such as a refused connection, is retried
            // while i < 100. On the 101st such failure, or on any other WebException, no filter
            // matches and the exception leaves the constructor.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (WebClient client = new WebClient()) client.DownloadString(BaseUrl + probePage);
                    break;
                }
                catch (WebException e) when (e.Status == WebExceptionStatus.ProtocolError)
                {
                    break; // it answers (a stand-in that asks callers to log on refuses the probe)
                }
                catch (WebException e) when (e.Response == null && i < 100)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public string BaseUrl { get; private set; }

        public void Dispose()
        {
            // WaitForExit returns only after the killed process has exited.
            _process.Kill();
            _process.WaitForExit();
        }
    }

    public class SapWebServiceServer : StandInServer
    {
        public SapWebServiceServer() : base("SapWebService", "Z_WORKORDER.asmx?wsdl") { }
    }

    public class OracleEbsServer : StandInServer
    {
        public OracleEbsServer() : base("OracleEbs", "mi_locations_extraction.asmx?wsdl") { }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Beldavia.Tests.ApiRbiLink
{
	/// <summary>Runs the RBI calculator stand-in (stubs/ApiRbiServer under AspNetHost) on a copy of its folder, on a free 127.0.0.1 port.</summary>
	public sealed class CalculatorServer : IDisposable
	{
		private readonly Process _process;
		/// <summary>
		/// A new Guid in the folder name gives each server instance its own copy, so servers
		/// started together never share files.
		/// </summary>
		private readonly string _root = Path.Combine(Path.GetTempPath(), "apirbi-" + Guid.NewGuid().ToString("N"));
		public readonly string Url;

		public CalculatorServer()
		{
			string source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/ApiRbiServer"));
			Directory.CreateDirectory(Path.Combine(_root, "bin"));
			foreach (string file in new[] { "ApiRbiLinkWebService.asmx", "web.config", "seed.store" }.Concat(Directory.GetFiles(Path.Combine(source, "bin")).Select(f => "bin/" + Path.GetFileName(f))))
				File.Copy(Path.Combine(source, file), Path.Combine(_root, file));
			// Binding to port 0 lets the system choose a free port. The listener is stopped at
			// once so the host can bind that port itself.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			_process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}/bin/AspNetHost.exe\" --address 127.0.0.1 --port {1} --root \"{0}\"", _root, port))
				{ UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the host writes its first line of output, and only then is Url set.
			_process.StandardOutput.ReadLine();
			Url = "http://127.0.0.1:" + port + "/ApiRbiLinkWebService.asmx";
		}

		public void Dispose()
		{
			// The host is killed and waited for before its folder is deleted.
			_process.Kill();
			_process.WaitForExit();
			Directory.Delete(_root, true);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web.Services.Protocols;
using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Beldavia.ApiRbiLink.ApiRbiLinkBO.APIRBIProxy;
using Xunit;

namespace Beldavia.Tests.ApiRbiLink
{
	/// <summary>Runs the RBI calculator stand-in (stubs/ApiRbiServer under AspNetHost) on a copy of its folder, on a free 127.0.0.1 port.</summary>
	public sealed class CalculatorServer : IDisposable
	{
		private readonly Process _process;
		private readonly string _root = Path.Combine(Path.GetTempPath(), "apirbi-" + Guid.NewGuid().ToString("N"));
		public readonly string Url;

		public CalculatorServer()
		{
			string source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/ApiRbiServer"));
			Directory.CreateDirectory(Path.Combine(_root, "bin"));
			foreach (string file in new[] { "ApiRbiLinkWebService.asmx", "web.config", "seed.store" }.Concat(Directory.GetFiles(Path.Combine(source, "bin")).Select(f => "bin/" + Path.GetFileName(f))))
				File.Copy(Path.Combine(source, file), Path.Combine(_root, file));
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			_process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}/bin/AspNetHost.exe\" --address 127.0.0.1 --port {1} --root \"{0}\"", _root, port))
				{ UseShellExecute = false, RedirectStandardOutput = true });
			_process.StandardOutput.ReadLine();
			Url = "http://127.0.0.1:" + port + "/ApiRbiLinkWebService.asmx";
		}

		public void Dispose()
		{
			_process.Kill();
			_process.WaitForExit();
			Directory.Delete(_root, true);
		}
	}

	public class CalculatorServerTests : IClassFixture<CalculatorServer>
	{
		private readonly ApiRbiLinkWSImplService _proxy;

		public CalculatorServerTests(CalculatorServer server)
		{
			_proxy = new ApiRbiLinkWSImplService { Url = server.Url };
		}

		[Fact]
		public void LogonRefusesAWrongPasswordWithTheMarkerTheClientReports()
		{
			SoapException refused = Assert.Throws<SoapException>(() => _proxy.ClientLogin("rbi", "wrong", "calc", "1", "svc", "um", "s1"));
			Assert.StartsWith("UNABLE_TO_LOG_ON", refused.Message);
			Assert.False(_proxy.getClientStatus("s1"));
			Assert.True(_proxy.ClientLogin("rbi", "rbi", "calc", "1", "svc", "um", "s1"));
			Assert.True(_proxy.getClientStatus("s1"));
			Assert.Equal("calc", _proxy.getHostString("s1"));
		}

		[Fact]
		public void SavedComponentIsCalculatedAndItsRiskReadBack()
		{
			_proxy.ClientLogin("rbi", "rbi", "calc", "1", "svc", "um", "s2");
			string corp = "Corporation\tTest Corp\tPlant\tP1\tUnit\tU1", comp = corp + "\tEquipment\tE1\tComponent\tC1";
			Assert.StartsWith("Reply: SAVED,", _proxy.saveCorporation(corp, "s2"));
			Assert.StartsWith("Reply: SAVED,", _proxy.saveEquipment(corp + "\tEquipment\tE1\tEquipment_Type\tPipe", "s2"));
			Assert.StartsWith("Reply: SAVED,", _proxy.saveComponent(comp + "\tFurnished_Thk\t10\tComponent_Est_Liquid_Mass\t1000", "s2"));
			// As SaveEGDamage sends it: the family's enum name as identifier, then the record's own damage type.
			Assert.StartsWith("Reply: SAVED,", _proxy.saveDamage(comp + "\tDamage_Type\tThinning\tDamage_Type\tThinning Damage\tBM_Measured_Rate\t0.1\tAge\t10", "s2"));
			Assert.StartsWith("Reply: SAVED,", _proxy.saveInspectionHistory(comp + "\tInsp_Date\t2020-05-01\tTHIN_Ins_Cat\tB", "s2"));
			_proxy.calculateComponent(comp, "s2");

			Dictionary<string, string> risk = Pairs(_proxy.getInspectionPlanning(comp, "s2"));
			Assert.Equal(25, Number(risk["Total_DF"]));   // (0.1 x 10 / 10 / 0.02)^2
			Assert.Equal(1, Number(risk["POF"]) * Number(risk["COF"]) / Number(risk["Maximum_Risk"]), 4);
			Assert.Equal("25", Pairs(_proxy.getDamage(comp + "\tDamage_Type\tThinning Damage", "s2"))["DF"]);
			Assert.StartsWith("1", _proxy.getThinningPanelTabIndexes("Test Corp", "P1", "U1", "E1", "C1", "s2"));
			Assert.StartsWith("Table_Data=[{Insp_Date=2020-05-01,", _proxy.getInspectionHistory(comp, "s2"));
		}

		/// <summary>Reads a reply as E2GClient does: comma-separated key=value pairs, known field names only.</summary>
		private static Dictionary<string, string> Pairs(string reply)
		{
			return reply.Split(',').Where(p => p.IndexOf('=') > 0).Select(p => p.Split('='))
				.Where(kv => E2GFieldHashtable.E2GFieldIDsHashtable[kv[0].Trim()] != null)
				.ToDictionary(kv => kv[0].Trim(), kv => kv[1].Trim());
		}

		private static double Number(string value)
		{
			return double.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}

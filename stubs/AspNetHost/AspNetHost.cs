// Stand-in for Debian's xsp4 web server: `mono AspNetHost.exe --address 127.0.0.1 --port N --root DIR`
// serves the ASP.NET application in DIR (its .asmx pages, DIR/bin) until the process is ended.
// The ASP.NET domain loads this program from DIR/bin (the service's build copies it there).
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
	public class Program : MarshalByRefObject
	{
		public static int Main(string[] args)
		{
			string address = "127.0.0.1", port = "8080", root = ".";
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--address") address = args[i + 1];
				else if (args[i] == "--port") port = args[i + 1];
				else if (args[i] == "--root") root = args[i + 1];
			}
			Program host = (Program)ApplicationHost.CreateApplicationHost(typeof(Program), "/", Path.GetFullPath(root));
			host.Listen("http://" + address + ":" + port + "/");
			Console.WriteLine("Listening on address: " + address + ", port: " + port);
			// xsp4 stops when Return is pressed on its console, unless it was given --nonstop.
			// This stub never reads input, so it runs until the process is ended, as xsp4 does
			// with --nonstop.
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>Runs inside the ASP.NET domain: each request goes to HttpRuntime on a pool thread.</summary>
		public void Listen(string prefix)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			new Thread(delegate()
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)); });
				}
			}) { IsBackground = true }.Start();
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	/// <summary>One HTTP request of the listener, as ASP.NET reads and answers it.</summary>
	public class ListenerWorkerRequest : SimpleWorkerRequest
	{
		private readonly HttpListenerContext _context;
		private readonly byte[] _body;

		public ListenerWorkerRequest(HttpListenerContext context)
			: base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
		{
			_context = context;
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			_body = body.ToArray();
		}

		public override string GetHttpVerbName() { return _context.Request.HttpMethod; }
		public override string GetHttpVersion() { return "HTTP/" + _context.Request.ProtocolVersion; }
		public override string GetRawUrl() { return _context.Request.RawUrl; }
		public override string GetLocalAddress() { return _context.Request.LocalEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return _context.Request.LocalEndPoint.Port; }
		public override string GetServerName() { return _context.Request.Url.Host; }
		public override string GetRemoteAddress() { return _context.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetRemotePort() { return _context.Request.RemoteEndPoint.Port; }
		public override string GetKnownRequestHeader(int index) { return _context.Request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return _context.Request.Headers[name]; }

		public override string[][] GetUnknownRequestHeaders()
		{
			string[][] headers = new string[_context.Request.Headers.Count][];
			for (int i = 0; i < headers.Length; i++)
				headers[i] = new string[] { _context.Request.Headers.GetKey(i), _context.Request.Headers.Get(i) };
			return headers;
		}

		public override byte[] GetPreloadedEntityBody() { return _body; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

		public override void SendStatus(int statusCode, string statusDescription)
		{
			_context.Response.StatusCode = statusCode;
			_context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase)) _context.Response.ContentLength64 = long.Parse(value);
			else if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase)) _context.Response.ContentType = value;
			else if (!string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase)) _context.Response.AddHeader(name, value);
		}

		public override void SendResponseFromMemory(byte[] data, int length) { _context.Response.OutputStream.Write(data, 0, length); }

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream file = File.OpenRead(filename))
			{
				file.Seek(offset, SeekOrigin.Begin);
				byte[] data = new byte[length];
				SendResponseFromMemory(data, file.Read(data, 0, data.Length));
			}
		}

		public override void FlushResponse(bool finalFlush) { _context.Response.OutputStream.Flush(); }
		public override void EndOfRequest() { _context.Response.Close(); }
	}
}

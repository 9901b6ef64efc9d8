// The web server of the stand-in master: ASP.NET (System.Web) hosting the site in the program's
// folder, fed by an HttpListener on the given address and port. It stands in for xsp4, whose
// xsp4.exe fails to start on Mono 6.8 (it still asks Mono.Security for the old TLS types).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace CashFlow.Master
{
	/// <summary>
	/// mono CashFlowMaster.exe [address] [port] [pid]: serves CashFlowServices.asmx until killed,
	/// or until the process pid ends (the tests give theirs, so that no master outlives them).
	/// </summary>
	public class MasterHost : MarshalByRefObject
	{
		static void Main(string[] args)
		{
			string address = args.Length > 0 ? args[0] : "127.0.0.1";
			string port = args.Length > 1 ? args[1] : "8080";
			if (args.Length > 2)
			{
				int owner = int.Parse(args[2]);
				new Thread(delegate()
				{
					// (Mono cannot wait for a process it did not start: /proc is looked at every two seconds)
					while (Directory.Exists("/proc/" + owner))
						Thread.Sleep(2000);
					Environment.Exit(0);
				}) { IsBackground = true }.Start();
			}
			MasterHost host = (MasterHost)ApplicationHost.CreateApplicationHost(typeof(MasterHost), "/", AppDomain.CurrentDomain.BaseDirectory);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://" + address + ":" + port + "/");
			listener.Start();
			Console.WriteLine("http://" + address + ":" + port + "/CashFlowServices.asmx");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				MemoryStream body = new MemoryStream();
				context.Request.InputStream.CopyTo(body);
				List<string> headers = new List<string>();
				foreach (string name in context.Request.Headers.AllKeys)
					headers.Add(name + ":" + context.Request.Headers[name]);
				int status;
				string contentType;
				byte[] answer = host.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath.TrimStart('/'),
					context.Request.Url.Query.TrimStart('?'), headers.ToArray(), body.ToArray(), out status, out contentType);
				context.Response.StatusCode = status;
				if (contentType != null)
					context.Response.ContentType = contentType;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}

		/// <summary>
		/// Runs one request through ASP.NET in the site's application domain.
		/// </summary>
		public byte[] Process(string verb, string page, string query, string[] headers, byte[] body, out int status, out string contentType)
		{
			Request request = new Request(verb, page, query, headers, body);
			HttpRuntime.ProcessRequest(request);
			request.Done.WaitOne();
			status = request.Status;
			contentType = request.ContentType;
			return request.Answer.ToArray();
		}

		public override object InitializeLifetimeService() { return null; }

		/// <summary>
		/// The request as ASP.NET reads it (verb, headers, the whole body at once) and the answer it
		/// writes back.
		/// </summary>
		class Request : SimpleWorkerRequest
		{
			private string m_Verb;
			private Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			private byte[] m_Body;
			public MemoryStream Answer = new MemoryStream();
			public ManualResetEvent Done = new ManualResetEvent(false);
			public int Status = 200;
			public string ContentType;

			public Request(string verb, string page, string query, string[] headers, byte[] body) : base(page, query, TextWriter.Null)
			{
				m_Verb = verb;
				m_Body = body;
				foreach (string header in headers)
					m_Headers[header.Substring(0, header.IndexOf(':'))] = header.Substring(header.IndexOf(':') + 1);
			}

			public override string GetHttpVerbName() { return m_Verb; }

			public override string GetKnownRequestHeader(int index)
			{
				string value;
				return m_Headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
			}

			public override string GetUnknownRequestHeader(string name)
			{
				string value;
				return m_Headers.TryGetValue(name, out value) ? value : null;
			}

			public override string[][] GetUnknownRequestHeaders()
			{
				List<string[]> unknown = new List<string[]>();
				foreach (KeyValuePair<string, string> header in m_Headers)
					if (GetKnownRequestHeaderIndex(header.Key) < 0)
						unknown.Add(new string[] { header.Key, header.Value });
				return unknown.ToArray();
			}

			public override byte[] GetPreloadedEntityBody() { return m_Body; }
			public override bool IsEntireEntityBodyIsPreloaded() { return true; }
			public override int GetTotalEntityBodyLength() { return m_Body.Length; }
			public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }

			public override void SendKnownResponseHeader(int index, string value)
			{
				if (index == HeaderContentType)
					ContentType = value;
			}

			public override void SendResponseFromMemory(byte[] data, int length) { Answer.Write(data, 0, length); }
			public override void EndOfRequest() { Done.Set(); }
		}
	}
}

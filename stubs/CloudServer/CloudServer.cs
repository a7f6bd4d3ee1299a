// Stand-in for the game's cloud-save server behind Main.urlCloud: a game's server, not rebuilt. It keeps in memory, per device id,
// the data last posted to .../Save and answers it to .../Open (an empty body when it has none). It listens on 127.0.0.1 only.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class CloudServer
{
	public static HttpListener Start(int port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		ConcurrentDictionary<string, string> saved = new ConcurrentDictionary<string, string>();
		new Thread(() => Serve(listener, saved)) { IsBackground = true }.Start();
		return listener;
	}

	static void Serve(HttpListener listener, ConcurrentDictionary<string, string> saved)
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			string id = form["id"] ?? "", path = context.Request.Url.AbsolutePath, answer = "";
			if (path.EndsWith("/Save")) saved[id] = form["data"] ?? "";
			else if (path.EndsWith("/Open")) saved.TryGetValue(id, out answer);
			else context.Response.StatusCode = 404;
			byte[] body = Encoding.UTF8.GetBytes(answer ?? "");
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
		Start(port);
		Console.WriteLine("Cloud stand-in at http://127.0.0.1:" + port + "/Catorize/Cloud");
		Thread.Sleep(Timeout.Infinite);
	}
}

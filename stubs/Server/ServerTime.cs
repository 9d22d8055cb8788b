// Stand-in for the time server that DailyTime asks over WWW: a loopback HTTP listener answering
// every request with this machine's time as "Y-M-D-h-m-s".
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class ServerTime
{
	// Starts the listener on a free loopback port in the background and returns its URL.
	public static string Start()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string url = "http://localhost:" + port + "/";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(() => Serve(listener)) { IsBackground = true }.Start();
		return url;
	}

	static void Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			byte[] body = Encoding.ASCII.GetBytes(DateTime.Now.ToString("yyyy-M-d-H-m-s", CultureInfo.InvariantCulture));
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}

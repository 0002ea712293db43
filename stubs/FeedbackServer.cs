// Stand-in for the game's feedback web service (the page SendMail.send calls at
// feedback.example/upload/mail.php): a small HTTP server on 127.0.0.1 at a free port. A POST to
// /upload/mail.php stores its form field "message"; a GET there answers with the stored messages,
// one a line. Point the game at it with FEEDBACK_HOST=feedback.example=<Url> or
// WWW.hostMap["feedback.example"] = Url.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

public class FeedbackServer
{
	public const string Page = "/upload/mail.php";
	readonly List<string> messages = new List<string>();
	HttpListener listener;

	// The server's address, e.g. "http://127.0.0.1:40123"; set by Start.
	public string Url { get; private set; }
	public string[] Messages { get { lock (messages) return messages.ToArray(); } }

	public void Start()
	{
		for (int attempt = 0; ; attempt++)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			try { listener.Start(); }
			catch (HttpListenerException) when (attempt < 5) { listener.Close(); continue; }
			Url = "http://127.0.0.1:" + port;
			break;
		}
		listener.BeginGetContext(Serve, listener);
	}

	public void Stop()
	{
		if (listener == null) return;
		listener.Close();
		listener = null;
	}

	void Serve(IAsyncResult result)
	{
		var l = (HttpListener)result.AsyncState;
		HttpListenerContext context;
		try { context = l.EndGetContext(result); l.BeginGetContext(Serve, l); }
		catch (Exception) { return; } // stopped
		var request = context.Request;
		var response = context.Response;
		string answer = "";
		if (request.Url.AbsolutePath != Page) response.StatusCode = 404;
		else if (request.HttpMethod == "POST")
		{
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
			string message = HttpUtility.ParseQueryString(body)["message"];
			if (message != null) lock (messages) messages.Add(message);
			answer = message == null ? "no message" : "ok";
		}
		else lock (messages) answer = string.Join("\n", messages);
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		response.ContentType = "text/plain; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		try { response.OutputStream.Write(bytes, 0, bytes.Length); response.Close(); }
		catch (Exception) { }
	}
}

// Stand-in for Unity's WWW and WWWForm: a real HTTP request (a form is POSTed, else a GET),
// yieldable from a coroutine until it is done. An address without a scheme gets http://; the
// host named in FEEDBACK_HOST (or WWW.hostMap) is sent to the address given there instead.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		// Host names the game's code uses, pointed at this machine: "name=http://127.0.0.1:port".
		public static readonly Dictionary<string, string> hostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		readonly Task<string> request;

		static WWW()
		{
			var setting = Environment.GetEnvironmentVariable("FEEDBACK_HOST");
			if (!string.IsNullOrEmpty(setting) && setting.Contains("=")) hostMap[setting.Split('=')[0]] = setting.Substring(setting.IndexOf('=') + 1);
		}
		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			url = Resolve(url);
			request = form == null ? client.GetStringAsync(url)
				: Send(url, new FormUrlEncodedContent(form.fields));
		}
		static async Task<string> Send(string url, HttpContent content)
		{
			var response = await client.PostAsync(url, content).ConfigureAwait(false);
			return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
		}
		static string Resolve(string url)
		{
			if (!url.Contains("://")) url = "http://" + url;
			var uri = new Uri(url);
			return hostMap.TryGetValue(uri.Host, out var target) ? target.TrimEnd('/') + uri.PathAndQuery : url;
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
	}
}

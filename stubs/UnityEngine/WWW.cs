// Stand-in for the engine's WWW and WWWForm: real HTTP through HttpClient. When the setting
// UNITY_WWW_HOST (host:port) is given, every request goes to that host on this machine instead,
// with its path and query kept, so the game's web calls reach a local server.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool done;
		public string url { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
		public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }

		WWW(string url, HttpContent content)
		{
			this.url = url;
			Task.Run(async () =>
			{
				try
				{
					var target = Redirect(url);
					using (var response = content == null ? await client.GetAsync(target) : await client.PostAsync(target, content))
					{
						bytes = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e) { error = e.Message; }
				done = true;
			});
		}

		/// <summary>The address a request really goes to: the local host of UNITY_WWW_HOST when set.</summary>
		public static Uri Redirect(string url)
		{
			var uri = new Uri(url);
			string host = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
			return string.IsNullOrEmpty(host) ? uri : new Uri("http://" + host + uri.PathAndQuery);
		}

		public bool isDone { get { return done; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D { bytes = bytes, name = url }; } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

		public void Dispose() { }
	}
}

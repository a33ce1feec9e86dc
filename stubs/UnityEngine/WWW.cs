// Stand-in for Unity's WWW (not Unity's code): the constructor starts a real HTTP GET in the background.
// The environment variable WWW_HOST (host or host:port), when set, takes the place of the URL's host,
// so that a fixed address in the game can be pointed at a server on this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool done;
		string failure;
		string body;

		public WWW(string url)
		{
			Task.Run(() => Fetch(Redirect(url)));
		}

		public bool isDone => done;

		// null while pending and on success.
		public string error => done ? failure : null;

		// The body as UTF-8; a leading byte-order mark is kept, as Unity keeps it.
		public string text => done ? body : string.Empty;

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

		static string Redirect(string url)
		{
			string host = Environment.GetEnvironmentVariable("WWW_HOST");
			if (string.IsNullOrEmpty(host)) return url;
			UriBuilder builder = new UriBuilder(url);
			string[] parts = host.Split(':');
			builder.Host = parts[0];
			builder.Port = parts.Length > 1 ? int.Parse(parts[1]) : 80;
			return builder.Uri.ToString();
		}

		async Task Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					if (response.IsSuccessStatusCode) body = Encoding.UTF8.GetString(await response.Content.ReadAsByteArrayAsync());
					else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception exception)
			{
				failure = exception.Message;
			}
			done = true;
		}
	}
}

// Stands in for Unity's engine: UnityEngine.WWW, a real HTTP request through HttpClient, run in the background.
// HostMap (stand-in-only) sends a host name of the game's URLs (e.g. "racecar.example") to "127.0.0.1:PORT".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		public static readonly Dictionary<string, string> HostMap = new Dictionary<string, string>();

		static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
		static readonly HttpClient client = new HttpClient { Timeout = Timeout };
		readonly Task task;
		string body = "";
		string failure;

		// With post data the request is a POST, as in Unity.
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, Map(url));
			if (postData != null)
				request.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (DictionaryEntry h in headers)
					if (!request.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString()) && request.Content != null)
						request.Content.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString());
			task = Send(request);
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		static string Map(string url)
		{
			Uri uri = new Uri(url);
			string hostPort;
			if (!HostMap.TryGetValue(uri.Host, out hostPort))
				return url;
			return uri.Scheme + "://" + hostPort + uri.PathAndQuery;
		}

		public bool isDone { get { return task.IsCompleted; } }

		public string text { get { return isDone ? body : ""; } }

		public string error { get { return isDone ? failure : null; } }

		// A coroutine waiting on the request resumes when it is done; the frame loop waits for it at most the
		// request's timeout, so a local server's answer arrives in the next frame.
		internal bool WaitDone()
		{
			task.Wait(Timeout);
			return isDone;
		}
	}
}

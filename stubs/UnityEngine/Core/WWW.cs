// Stands in for UnityEngine.WWW.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// A download. The env var UNITY_WWW_ROOT maps the URL's host to this machine: an http(s) root
	/// replaces scheme, host and port; a folder root reads the URL's path under that folder. Unset,
	/// the download fails (no network is reached). The fetch runs in the background and isDone turns
	/// true at the start of the next Engine.Frame (which waits for it), so runs repeat exactly.
	/// </summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<Tuple<byte[], string>> fetch;

		public WWW(string url)
		{
			this.url = url;
			fetch = Fetch(url);
			Engine.downloads.Add(this);
		}

		public string url { get; }
		public bool isDone { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		/// <summary>Null on success, else why the download failed.</summary>
		public string error { get; private set; }

		public override bool keepWaiting => !isDone;

		public void Dispose() { }

		/// <summary>Engine.Frame calls this: waits for the fetch and makes its result visible.</summary>
		internal void Finish()
		{
			Tuple<byte[], string> result;
			try
			{
				result = fetch.Wait(TimeSpan.FromSeconds(15)) ? fetch.Result : Tuple.Create<byte[], string>(null, "Request timeout");
			}
			catch (AggregateException e)
			{
				result = Tuple.Create<byte[], string>(null, e.InnerException.Message);
			}
			bytes = result.Item1 ?? new byte[0];
			error = result.Item2;
			isDone = true;
		}

		static Task<Tuple<byte[], string>> Fetch(string url)
		{
			string root = Environment.GetEnvironmentVariable("UNITY_WWW_ROOT");
			if (string.IsNullOrEmpty(root) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
				return Task.FromResult(Tuple.Create<byte[], string>(null, "Cannot resolve destination host"));
			if (root.StartsWith("http://") || root.StartsWith("https://"))
				return Task.Run(async () =>
				{
					HttpResponseMessage response = await client.GetAsync(root.TrimEnd('/') + uri.PathAndQuery);
					if (!response.IsSuccessStatusCode)
						return Tuple.Create<byte[], string>(null, (int)response.StatusCode + " " + response.ReasonPhrase);
					return Tuple.Create<byte[], string>(await response.Content.ReadAsByteArrayAsync(), null);
				});
			string path = Path.Combine(root, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
			return Task.Run(() => File.Exists(path)
				? Tuple.Create<byte[], string>(File.ReadAllBytes(path), null)
				: Tuple.Create<byte[], string>(null, "404 Not Found"));
		}
	}
}

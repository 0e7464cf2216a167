// Part of the stand-ins for UnityEngine.WWW and UnityEngine.Networking.UnityWebRequest: the real HTTP call behind both,
// run through System.Net.Http.HttpClient on a background task. Every URL first goes through EngineLoop.MapUrl.
// A failed connection ends as a network error (never an exception); file:// URLs read the local file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal sealed class WebTransport
	{
		private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = Timeout.InfiniteTimeSpan };

		private volatile bool m_Done;

		public long responseCode;
		public byte[] body;
		public string networkError;
		public string reasonPhrase;

		public bool isDone { get { return m_Done; } }

		public void Start(string url, string method, byte[] payload, Dictionary<string, string> headers, int timeoutSeconds)
		{
			Interlocked.Increment(ref EngineLoop.PendingWebRequests);
			Task.Run(async () =>
			{
				try
				{
					await Run(EngineLoop.MapUrl(url), method, payload, headers, timeoutSeconds);
				}
				catch (Exception e)
				{
					networkError = e.Message;
				}
				finally
				{
					m_Done = true;
					Interlocked.Decrement(ref EngineLoop.PendingWebRequests);
				}
			});
		}

		private async Task Run(string url, string method, byte[] payload, Dictionary<string, string> headers, int timeoutSeconds)
		{
			Uri uri;
			if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				networkError = "Cannot resolve destination host";
				return;
			}
			if (uri.IsFile)
			{
				if (File.Exists(uri.LocalPath))
				{
					body = File.ReadAllBytes(uri.LocalPath);
					responseCode = 200;
				}
				else
				{
					networkError = "Cannot connect to destination host";
				}
				return;
			}
			if (uri.Scheme != "http" && uri.Scheme != "https")
			{
				networkError = "Unsupported Protocol";
				return;
			}

			HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), uri);
			string contentType = null;
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
					else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			}
			if (payload != null)
			{
				ByteArrayContent content = new ByteArrayContent(payload);
				if (contentType != null) content.Headers.TryAddWithoutValidation("Content-Type", contentType);
				request.Content = content;
			}

			CancellationTokenSource cts = timeoutSeconds > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)) : new CancellationTokenSource();
			try
			{
				using (HttpResponseMessage response = await s_Client.SendAsync(request, cts.Token))
				{
					body = await response.Content.ReadAsByteArrayAsync();
					responseCode = (long)response.StatusCode;
					reasonPhrase = response.ReasonPhrase;
				}
			}
			catch (OperationCanceledException)
			{
				networkError = "Request timeout";
			}
			catch (HttpRequestException)
			{
				networkError = "Cannot connect to destination host";
			}
			finally
			{
				cts.Dispose();
			}
		}

		// A texture with the size the PNG or JPEG header gives; other data gives Unity's 8x8 "missing" texture.
		public static Texture2D MakeTexture(byte[] data)
		{
			int w, h;
			if (!TryGetImageSize(data, out w, out h)) return new Texture2D(8, 8);
			Texture2D tex = new Texture2D(w, h);
			tex.LoadImage(data);
			tex.width = w;
			tex.height = h;
			return tex;
		}

		private static bool TryGetImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return w > 0 && h > 0;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) return false;
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return w > 0 && h > 0;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}
}

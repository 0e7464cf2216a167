// Stand-in for UnityEngine.Networking: UnityWebRequest, UnityWebRequestAsyncOperation, DownloadHandler(Buffer),
// UploadHandler(Raw). The request is real HTTP (see WebTransport); the yielded operation is done when the call ends.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		internal byte[] m_Data;

		public byte[] data { get { return m_Data; } }
		public string text { get { return m_Data == null ? "" : Encoding.UTF8.GetString(m_Data); } }

		public void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
	}

	public class UploadHandler : IDisposable
	{
		internal byte[] m_Data;

		public byte[] data { get { return m_Data; } }
		public string contentType { get; set; }

		public void Dispose() { }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { m_Data = data; }
	}

	/// <summary>
	/// Nothing here raises completed for this operation, while Unity raises it when the request
	/// ends. Callers must poll isDone instead.
	/// </summary>
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }

		public override bool isDone { get { return webRequest.isDone; } }
	}

	public class UnityWebRequest : IDisposable
	{
		public const string kHttpVerbGET = "GET";
		public const string kHttpVerbPOST = "POST";

		private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		private WebTransport m_Transport;
		private bool m_Finished;

		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
		{
			this.url = url;
			this.method = method;
			this.downloadHandler = downloadHandler;
			this.uploadHandler = uploadHandler;
		}

		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }

		public bool isDone
		{
			get
			{
				if (m_Transport == null || !m_Transport.isDone) return false;
				if (!m_Finished)
				{
					m_Finished = true;
					if (downloadHandler != null) downloadHandler.m_Data = m_Transport.body;
				}
				return true;
			}
		}

		public bool isNetworkError { get { return isDone && m_Transport.networkError != null; } }
		public bool isHttpError { get { return isDone && m_Transport.networkError == null && m_Transport.responseCode >= 400; } }
		public long responseCode { get { return isDone ? m_Transport.responseCode : 0; } }

		public string error
		{
			get
			{
				if (!isDone) return null;
				if (m_Transport.networkError != null) return m_Transport.networkError;
				if (m_Transport.responseCode >= 400) return "HTTP/1.1 " + m_Transport.responseCode + " " + m_Transport.reasonPhrase;
				return null;
			}
		}

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
		}

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UnityWebRequest request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
			byte[] body = formData.data;
			if (body.Length > 0) request.uploadHandler = new UploadHandlerRaw(body);
			foreach (KeyValuePair<string, string> h in formData.headers) request.SetRequestHeader(h.Key, h.Value);
			return request;
		}

		public static UnityWebRequest Post(string uri, string postData)
		{
			UnityWebRequest request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
			if (!string.IsNullOrEmpty(postData))
			{
				request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData));
				request.uploadHandler.contentType = "application/x-www-form-urlencoded";
			}
			return request;
		}

		public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			// A second call starts no new request and returns another operation over the same
			// transport. Unity throws instead, because the request was already sent.
			if (m_Transport == null)
			{
				Dictionary<string, string> headers = new Dictionary<string, string>(m_Headers);
				byte[] body = uploadHandler != null ? uploadHandler.data : null;
				if (uploadHandler != null && uploadHandler.contentType != null && !headers.ContainsKey("Content-Type")) headers["Content-Type"] = uploadHandler.contentType;
				m_Transport = new WebTransport();
				m_Transport.Start(url, method, body, headers, timeout);
			}
			return new UnityWebRequestAsyncOperation { webRequest = this };
		}

		public void Dispose() { }
	}
}

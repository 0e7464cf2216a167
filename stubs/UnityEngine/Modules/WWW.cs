// Stand-in for UnityEngine.WWW: a real HTTP request (see WebTransport); as a yield it keeps waiting until the response arrives.
using System;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly WebTransport m_Transport = new WebTransport();
		private Texture2D m_Texture;

		public WWW(string url)
		{
			m_Transport.Start(url, "GET", null, null, 0);
		}

		public WWW(string url, WWWForm form)
		{
			m_Transport.Start(url, "POST", form.data, form.headers, 0);
		}

		public bool isDone { get { return m_Transport.isDone; } }
		public override bool keepWaiting { get { return !m_Transport.isDone; } }

		public string error
		{
			get
			{
				if (!m_Transport.isDone) return null;
				if (m_Transport.networkError != null) return m_Transport.networkError;
				if (m_Transport.responseCode >= 400) return m_Transport.responseCode + " " + m_Transport.reasonPhrase;
				return null;
			}
		}

		public byte[] bytes { get { return m_Transport.isDone && m_Transport.body != null ? m_Transport.body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null) m_Texture = WebTransport.MakeTexture(bytes);
				return m_Texture;
			}
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		public void Dispose() { }
	}
}

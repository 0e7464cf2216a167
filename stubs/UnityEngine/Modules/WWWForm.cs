// Stand-in for UnityEngine.WWWForm: builds a real request body (url-encoded, or multipart/form-data once binary data is added).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly List<string> m_FieldNames = new List<string>();
		private readonly List<byte[]> m_FieldValues = new List<byte[]>();
		private readonly List<string> m_FileNames = new List<string>();
		private readonly List<string> m_Types = new List<string>();
		private readonly string m_Boundary = "----StandInFormBoundary" + Guid.NewGuid().ToString("N");
		private bool m_ContainsFiles;

		public void AddField(string fieldName, string value)
		{
			m_FieldNames.Add(fieldName);
			m_FieldValues.Add(Encoding.UTF8.GetBytes(value ?? ""));
			m_FileNames.Add(null);
			m_Types.Add("text/plain; charset=\"utf-8\"");
		}

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			m_FieldNames.Add(fieldName);
			m_FieldValues.Add(contents ?? new byte[0]);
			m_FileNames.Add(fieldName + ".dat");
			m_Types.Add("application/octet-stream");
			m_ContainsFiles = true;
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_ContainsFiles ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				if (!m_ContainsFiles)
				{
					for (int i = 0; i < m_FieldNames.Count; i++)
					{
						if (i > 0) ms.WriteByte((byte)'&');
						Write(ms, Uri.EscapeDataString(m_FieldNames[i]) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(m_FieldValues[i])));
					}
					return ms.ToArray();
				}
				for (int i = 0; i < m_FieldNames.Count; i++)
				{
					Write(ms, "--" + m_Boundary + "\r\n");
					Write(ms, "Content-Type: " + m_Types[i] + "\r\n");
					Write(ms, "Content-Disposition: form-data; name=\"" + m_FieldNames[i] + "\"");
					if (m_FileNames[i] != null) Write(ms, "; filename=\"" + m_FileNames[i] + "\"");
					Write(ms, "\r\n\r\n");
					ms.Write(m_FieldValues[i], 0, m_FieldValues[i].Length);
					Write(ms, "\r\n");
				}
				Write(ms, "--" + m_Boundary + "--\r\n");
				return ms.ToArray();
			}
		}

		private static void Write(Stream s, string text)
		{
			byte[] b = Encoding.UTF8.GetBytes(text);
			s.Write(b, 0, b.Length);
		}
	}
}

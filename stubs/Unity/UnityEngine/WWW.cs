// Stand-in for Unity's WWW: reads file:// URLs and local paths from disk, fetches http(s) URLs in the background;
// a coroutine that yields it waits until it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

		volatile bool m_Done;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(async () =>
				{
					try
					{
						var reply = await s_Http.GetAsync(url);
						if (reply.IsSuccessStatusCode) m_Bytes = await reply.Content.ReadAsByteArrayAsync();
						else m_Error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
					}
					catch (Exception e)
					{
						m_Error = e.Message;
					}
					m_Done = true;
				});
				return;
			}
			var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
			if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
			else m_Error = "Couldn't open file " + path;
			m_Done = true;
		}

		public string url { get; private set; }

		public bool isDone { get { return m_Done; } }

		public override bool keepWaiting { get { return !m_Done; } }

		// Null when the request succeeded.
		public string error { get { return m_Done ? m_Error : null; } }

		public byte[] bytes { get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; } }

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		// A texture holding the downloaded image (8x8 when it is no PNG).
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(8, 8);
				t.LoadImage(bytes);
				return t;
			}
		}

		public void Dispose() { }
	}
}

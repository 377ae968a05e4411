// Stand-in for Unity's WWW: reads file:// URLs and local paths from disk, fetches http(s) URLs in the background;
// a coroutine that yields it waits until it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

		volatile bool m_Done;
		byte[] m_Bytes;

		public WWW(string url)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(async () =>
				{
					try
					{
						var reply = await s_Http.GetAsync(url);
						if (reply.IsSuccessStatusCode) m_Bytes = await reply.Content.ReadAsByteArrayAsync();
					}
					catch (Exception)
					{
					}
					m_Done = true;
				});
				return;
			}
			var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
			if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
			m_Done = true;
		}

		public override bool keepWaiting { get { return !m_Done; } }

		public byte[] bytes { get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; } }

		// A texture holding the downloaded image.
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(8, 8);
				t.LoadImage(bytes);
				return t;
			}
		}
	}
}

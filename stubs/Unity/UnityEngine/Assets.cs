// Stand-in for Unity's asset types: TextAsset, Texture/Texture2D (image bytes kept), Material.
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { RGB24, RGBA32 }

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }

		public byte[] bytes { get { return m_Bytes; } }

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

		public override string ToString() { return text; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		// The encoded image given to LoadImage (nothing is decoded).
		public byte[] imageBytes { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		// Keeps the bytes; false when the bytes are no PNG.
		public bool LoadImage(byte[] data)
		{
			imageBytes = data;
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
				return false;
			return true;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}
}

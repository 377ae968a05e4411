// Stand-in for Unity's asset types: TextAsset, Texture/Texture2D (image bytes kept, PNG size read), Material, Shader.
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }

		internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }

		public byte[] bytes { get { return m_Bytes; } }

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; private set; }

		// The encoded image given to LoadImage (nothing is decoded).
		public byte[] imageBytes { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}

		// Keeps the bytes and takes the size from a PNG header; false when the bytes are no PNG.
		public bool LoadImage(byte[] data)
		{
			imageBytes = data;
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G')
				return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;

		public Material(Shader shader) { this.shader = shader; }
	}
}

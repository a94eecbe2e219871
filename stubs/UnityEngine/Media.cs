// Stand-in for Unity's textures, sprites and audio clips: Texture2D holds real RGBA pixels (StbImageSharp decodes, StbImageWriteSharp encodes).
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGBA32 = 4, DXT5 = 12 }

	public class Texture2D : Texture
	{
		// RGBA, 4 bytes a pixel, rows from the top as the image files have them.
		byte[] pixels;
		static Texture2D white;
		// A compressed texture (DXT5) keeps loaded images compressed, as Unity does.
		TextureFormat format = TextureFormat.RGBA32;

		public Texture2D(int width, int height) { SetSize(width, height, new byte[width * height * 4]); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }

		public static Texture2D whiteTexture
		{
			get
			{
				if (white == null) { white = new Texture2D(4, 4); Array.Fill(white.pixels, (byte)255); white.name = "UnityWhite"; }
				return white;
			}
		}

		void SetSize(int w, int h, byte[] data) { width = w; height = h; pixels = data; }

		// Decodes PNG or JPEG; bytes that don't decode leave Unity's 8x8 placeholder and give false.
		public bool LoadImage(byte[] data)
		{
			try
			{
				ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				SetSize(image.Width, image.Height, image.Data);
				return true;
			}
			catch (Exception)
			{
				SetSize(8, 8, new byte[8 * 8 * 4]);
				Array.Fill(pixels, (byte)255);
				return false;
			}
		}

		// Unity encodes only uncompressed textures: a DXT5 one gives null.
		public byte[] EncodeToPNG()
		{
			if (format == TextureFormat.DXT5)
			{
				Debug.Log("Unsupported texture format - needs to be uncompressed");
				return null;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public class AudioClip : Object { }
}

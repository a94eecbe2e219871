using UnityEngine;

public static class TextureExtensions
{
	/// <summary>
	/// True for Unity's 8x8 placeholder, which is what a texture holds when its image did not
	/// decode.
	/// </summary>
	public static bool isBogus(this Texture2D t)
	{
		return t.width == 8 && t.height == 8;
	}
}

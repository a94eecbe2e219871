// Stand-in for Unity's UI (Image, Text, Button, Slider, Canvas): components that keep what the scripts set.
namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, WorldSpace = 2 }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);

		// Like Unity, an Image without a sprite shows the white texture.
		public Texture mainTexture { get { return sprite == null ? Texture2D.whiteTexture : sprite.texture; } }
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

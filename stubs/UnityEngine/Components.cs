// Stand-in for Unity's scene components (camera, light, renderers, materials, animator, audio, particles, gradients): they keep what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float fieldOfView = 60f;

		// The camera on the active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				// Unity gives the first enabled Camera tagged MainCamera. Here the first active
				// object with that tag decides, and its Camera is returned even if disabled, or
				// null if that object has none.
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows;
		public float intensity = 1f;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : new Vector2(0f, 0f); }
		public Vector2 GetTextureScale(string property) { Vector2 v; return scales.TryGetValue(property, out v) ? v : new Vector2(1f, 1f); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Copies of a renderer share its material, as in Unity.
		public Material sharedMaterial = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		public float speed = 1f;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public string lastTrigger { get; private set; }
		public string lastState { get; private set; }

		/// <summary>
		/// Only records the name. There is no state machine, so no transition or state change
		/// follows as it would in Unity.
		/// </summary>
		public void SetTrigger(string name) { lastTrigger = name; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// Only records the state name; layer and normalizedTime are ignored.
		/// </summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { lastState = stateName; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>
		/// Logs the clip's name instead of playing any sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource plays " + (clip == null ? "nothing" : clip.name)); }
		public void Play() { PlayOneShot(clip); }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(new Color(1f, 1f, 1f, 1f), 0f), new GradientColorKey(new Color(1f, 1f, 1f, 1f), 1f) };
		public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = (GradientColorKey[])colorKeys.Clone();
			this.alphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
			Array.Sort(this.colorKeys, (a, b) => a.time.CompareTo(b.time));
			Array.Sort(this.alphaKeys, (a, b) => a.time.CompareTo(b.time));
		}

		// Linear between the keys around time, the end key's value outside them.
		public Color Evaluate(float time)
		{
			int c, a;
			float fc = Segment(time, Array.ConvertAll(colorKeys, k => k.time), out c);
			float fa = Segment(time, Array.ConvertAll(alphaKeys, k => k.time), out a);
			Color c0 = colorKeys[c].color, c1 = colorKeys[Math.Min(c + 1, colorKeys.Length - 1)].color;
			float a0 = alphaKeys[a].alpha, a1 = alphaKeys[Math.Min(a + 1, alphaKeys.Length - 1)].alpha;
			return new Color(c0.r + (c1.r - c0.r) * fc, c0.g + (c1.g - c0.g) * fc, c0.b + (c1.b - c0.b) * fc, a0 + (a1 - a0) * fa);
		}

		// The key at or before time (the first if none), and how far time is towards the next key.
		static float Segment(float time, float[] times, out int i)
		{
			i = 0;
			while (i + 1 < times.Length && times[i + 1] <= time) i++;
			if (i + 1 == times.Length || time <= times[i]) return 0f;
			return (time - times[i]) / (times[i + 1] - times[i]);
		}
	}
}

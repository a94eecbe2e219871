// Stand-in for the Xft weapon-trail plug-in's XWeaponTrail: keeps whether the trail shows and fades.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public bool active;
		/// <summary>Seconds left of a smooth stop; the trail goes off when they run out.</summary>
		public float fadeLeft;

		public void Activate() { active = true; fadeLeft = 0f; }
		public void Deactivate() { active = false; fadeLeft = 0f; }
		public void StopSmoothly(float fadeTime)
		{
			if (fadeTime <= 0f) Deactivate();
			else if (active) fadeLeft = fadeTime;
		}

		void Update()
		{
			if (fadeLeft <= 0f) return;
			fadeLeft -= Time.deltaTime;
			if (fadeLeft <= 0f) Deactivate();
		}
	}
}

/*
 * Plays a sprite sheet on the shared material, so every object that uses it animates too. The
 * scale shows one cell, and the offset steps through columns × rows cells at framesPerSecond.
 */
using UnityEngine;
using System.Collections;

public class WaterBehavior : MonoBehaviour
{
	private int index;
	
	
	public float columns = 2f;
	public float rows = 2f;
	public float framesPerSecond = 10f;

	
	void Start()
	{
		StartCoroutine(updateTiling());
		
		
		Vector2 size = new Vector2(1f / columns, 1f / rows);
		GetComponent<Renderer>().sharedMaterial.SetTextureScale("_MainTex", size);
	}
	
	IEnumerator updateTiling()
	{
		while (true)
		{
			index++;
			if (index >= rows * columns)
			{
				index = 0;
			}
			
			// With 2 × 2 cells, index 1 gives (0.5, 0), 2 gives (0, 0.5), 3 gives (0.5, 0.5), and
			// 4 wraps to 0, which gives (0, 0).
			Vector2 offset = new Vector2(index / columns - Mathf.Floor(index / columns), Mathf.Floor(index / columns) / rows);
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
			
			yield return new WaitForSeconds(1.0f / framesPerSecond);
		}
	}
}

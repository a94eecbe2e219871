/*
 * Shows and spends the dragon-soul price of upgrading the character at position indice in
 * CharacterManager.personajes. While the card is enabled and has a label, a coroutine refreshes
 * the price every 0.1 seconds. upgrade works out the same price, and if the shared DragonSouls
 * total covers it, plays the CharacterManager clip, spawns the card effect under VistaDetallada's
 * particle parent, takes the souls and raises the level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Card : MonoBehaviour
{
	// in which column of cards is this card
	public int indice;
	private int required_souls;
	public Text t;

	// Use this for initialization
	void Start()
	{

	}

	void OnEnable()
	{
		if (t != null) { StartCoroutine(keepRequiredSouls()); }
	}


	void OnDisable()
	{
		// Stops the refresh loop, so each OnEnable starts at most one new loop. It also stops a
		// portrait download started by SendInfoToDownloadImage, because that coroutine runs on
		// this component.
		StopAllCoroutines();
	}

	IEnumerator keepRequiredSouls()
	{
		while (true) {
			update_required_souls();
			t.text = required_souls.ToString();
			yield return new WaitForSeconds(0.1f);
		}
	}

	private void update_required_souls() {
		int nivel = Singletone<CharacterManager>.instance.personajes[indice].level;

		// Levels at or below 3 are priced as level 3, so a level 1 card costs 12 souls.
		if (nivel <= 3) { 
			nivel = 3;
		}

		switch (nivel) {
		case (0):
			required_souls = 2;
			break;
		case (1):
			required_souls = 4;
			break;
		case (2):
			required_souls = 6;
			break;
		case (3):
			required_souls = 12;
			break;
		case (4):
			required_souls = 24;
			break;
		case (5):
			required_souls = 30;
			break;
		case (6):
			required_souls = 42;
			break;
		case (7):
			required_souls = 56;
			break;
		case (8):
			required_souls = 0;
			break;
		}
	}
		
	public void upgrade()
	{	

		int dragonSouls = Singletone<DragonSouls>.instance.dragonSouls;

		int nivel = Singletone<CharacterManager>.instance.personajes[indice].level;

		if (nivel <= 3) { 
			nivel = 3;
		}

		switch (nivel) {
		case (0):
			required_souls = 2;
			break;
		case (1):
			required_souls = 4;
			break;
		case (2):
			required_souls = 6;
			break;
		case (3):
			required_souls = 12;
			break;
		case (4):
			required_souls = 24;
			break;
		case (5):
			required_souls = 30;
			break;
		case (6):
			required_souls = 42;
			break;
		case (7):
			required_souls = 56;
			break;
		case (8):
			required_souls = 0;
			break;
		}

		if (nivel != 8) {
			if (required_souls <= dragonSouls) {
				Singletone<CharacterManager>.instance.GetComponent<AudioSource> ().PlayOneShot (Singletone<CharacterManager>.instance.Rayo);
				GameObject o = Instantiate (Resources.Load ("EfectoCarta"), 
					Singletone<VistaDetallada>.instance.ParticleParent.position,
					Singletone<VistaDetallada>.instance.ParticleParent.rotation) as GameObject;

				o.transform.parent = Singletone<VistaDetallada>.instance.ParticleParent.transform;

				Singletone<DragonSouls>.instance.dragonSouls -= required_souls;
				// The level is read again because nivel was raised to 3 above. A card below 3
				// jumps straight to 3. Otherwise, for example, level 5 with 40 souls pays 30,
				// keeps 10 and becomes 6.
				nivel = Singletone<CharacterManager>.instance.personajes[indice].level;

				if (nivel < 3) {
					Singletone<CharacterManager>.instance.personajes [indice].level = 3;
				} else {
					Singletone<CharacterManager>.instance.personajes [indice].level++;
				}


			}
		}
	}

	public void SendInfoToDownloadImage()
	{
		StartCoroutine (Singletone<DownloadImage>.instance.BeginDownload (indice,0));
	}

}

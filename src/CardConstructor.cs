/*
 * Dresses a card from the character it shows, found through the indice of the Card on the same
 * object. prepareCard sets the two silhouettes, a good or evil emblem and the portrait. buildCard
 * shows the level layer that matches the character's level and runs again every 0.1 seconds while
 * the card is enabled, so a level change made by Card.upgrade appears on the card within that
 * time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CardConstructor : MonoBehaviour
{
	//Referencias a los GameObjects con diferentes niveles. [1]ytodosesnumalto es el maximo nivel
	public List<GameObject> NivelesCartas;
	//3 niveles, cada uno asigna las estrellas y la ilustracion correspondiente
	public Image Lvl_1_Silueta;
	public Image Lvl_2_Silueta;
	public Image Lvl_2_GoodEvil;
	public Image Lvl_3_GoodEvil;
	public Image Lvl_3_Image;


	// Use this for initialization
	void Start()
	{
		prepareCard();
		buildCard();
	}

	void OnEnable()
	{
		prepareCard();
		buildCard();
		StartCoroutine(keepCardUpdated());
	}

	void OnDisable()
	{
		StopAllCoroutines();
	}

	IEnumerator keepCardUpdated()
	{
		while (true) {
			yield return new WaitForSeconds(0.1f);
			buildCard();
		}
	}

	private void prepareCard()
	{
		Card c = GetComponent<Card>();
		int indice = c.indice;
		Lvl_1_Silueta.sprite = Singletone<CardConstructorManager>.instance.getSilueta(indice);
		Lvl_2_Silueta.sprite = Singletone<CardConstructorManager>.instance.getSilueta(indice);
		if (Singletone<CharacterManager>.instance.personajes [c.indice].Good) {
			Lvl_2_GoodEvil.sprite = Singletone<CardConstructorManager>.instance.Good;
			Lvl_3_GoodEvil.sprite = Singletone<CardConstructorManager>.instance.Good;
		} else {
			Lvl_2_GoodEvil.sprite = Singletone<CardConstructorManager>.instance.Evil;
			Lvl_3_GoodEvil.sprite = Singletone<CardConstructorManager>.instance.Evil;
		}
		Lvl_3_Image.sprite = Singletone<CharacterManager>.instance.personajes[c.indice].Portraits;

		// Only while a credits screen clone is open: the illustration of grid entry "Image
		// <indice>" is copied onto the large card in its detail panel.
		if (GameObject.Find("CanvasGroup/Canvas/CreditsScreen(Clone)"))
		{
			GameObject.Find ("CanvasGroup/Canvas/CreditsScreen(Clone)/PanelDetalleCarta/ImagenGrande/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite = 
				GameObject.Find ("CanvasGroup/Canvas/CreditsScreen(Clone)/ScrollView/Grid/Image " + c.indice + "/Card3/Mascara/Ilustracion").GetComponent<Image>().sprite;
		}

	}

	private void buildCard()
	{
		Card c = GetComponent<Card>();
		int indice = c.indice;
		for (int i = 0; i < NivelesCartas.Count; i++) {
			if (i == Singletone<CharacterManager>.instance.personajes[indice].level) {
				NivelesCartas[i].SetActive (true);
			} else {
				NivelesCartas[i].SetActive (false);
			}
		}

		// Above level 3, layer 3 also stays on and gets the level minus 3 in stars, so level 5
		// shows two stars. At level 3 or below it is built with none. NivelesCartas needs at least
		// four entries.
		if (Singletone<CharacterManager>.instance.personajes [indice].level > 3) {
			NivelesCartas[3].SetActive(true);
			NivelesCartas[3].GetComponent<StarsConstructor>().build(Singletone<CharacterManager>.instance.personajes[indice].level - 3);
		} else {
			NivelesCartas[3].GetComponent<StarsConstructor>().build(0);
		}

	}

}

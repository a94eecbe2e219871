/*
 * Deals three cards in a row under this object, 350 units apart. Each slot has about a 10% chance
 * of a hero card, but only while the static onceController is false. Otherwise the slot gets a
 * random stone card. Dealing a hero picks the champion to unlock, which DECardBehavior reads when
 * the card is clicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DECardGenerator : MonoBehaviour {

	public Sprite heroCard;
	public Sprite villainCard;
	GameObject[] cards = new GameObject[4];
	GameObject[] chosenCard = new GameObject[4];
	public List<Sprite> heroIllustration = new List<Sprite>();
	public List<Sprite> villainIllustration = new List<Sprite>();
	/// <summary>
	/// Stays -1 when no champion is left, and DECardBehavior then grants nothing for the hero card.
	/// </summary>
	public static int characterToUnlock;
    int incrementalX = -350;
	public GameObject videoPanel;
	public GameObject endOfCardsPanel;
	/// <summary>
	/// Static, so after the first hero card is dealt, every later generator deals only stones while
	/// the value persists.
	/// </summary>
	public static bool onceController = false;
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
		CardGenerator();
		DECardBehavior.endOfCardsPanel = endOfCardsPanel;
		
	}
	
	void CardGenerator()
	{
		
        cards[0] = Resources.Load("CardHero") as GameObject;
        cards[1] = Resources.Load("CardStone1") as GameObject;
        cards[2] = Resources.Load("CardStone3") as GameObject;
        cards[3] = Resources.Load("CardStone5") as GameObject;
		
		
		
		// incrementalX starts at -350, so the three cards sit at x = -350, 0 and 350.
		for (int i = 0; i<3; i++)
		{
			
			// Random.value lies in [0, 1], so this branch runs about one time in ten.
			if (UnityEngine.Random.value > 0.9f)
			{
                
				
				if (onceController)
				{
                    // Integer Range excludes its maximum, so this picks index 1 to 3, which are
                    // always stone prefabs.
                    chosenCard[i] = Instantiate(cards[UnityEngine.Random.Range(1, 4)]);
					chosenCard[i].transform.parent = transform;
					chosenCard[i].transform.localPosition = new Vector3(incrementalX, 0, 0);
					incrementalX+=350;
					
				}
				else
				{
				
				chosenCard[i] = Instantiate(cards[0]);
				chosenCard[i].transform.parent = transform;
				chosenCard[i].transform.localPosition = new Vector3(incrementalX,0,0);
                incrementalX+=350;
				
				characterToUnlock = Singletone<CharacterManager>.instance.unlock_Random_Champion();
					if (characterToUnlock != -1)
					{
						// Gives the hero card the villain front and a pinkish name colour (1,
						// 0.74, 0.74).
						chosenCard[i].transform.FindChild("FrontCard").GetComponent<UnityEngine.UI.Image>().sprite = villainCard;
						chosenCard[i].transform.FindChild("FrontCard/bgName/txtName").GetComponent<UnityEngine.UI.Text>().color = new Color (1, 0.74f, 0.74f);
					}
					else
						print("No quedan personajes");
				
				// Picks index 0 to 10, so heroIllustration must hold at least eleven sprites or
				// RemoveAt throws.
				int arrayIndex = UnityEngine.Random.Range(0, 11);
				heroIllustration.RemoveAt(arrayIndex);
				
				onceController = true;
				
				}
			}
			else
			{
				chosenCard[i] = Instantiate(cards[UnityEngine.Random.Range(1,4)]);
				chosenCard[i].transform.parent = transform;
                chosenCard[i].transform.localPosition = new Vector3(incrementalX, 0, 0);
                incrementalX += 350;
			}
	
		}
		
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Spawns three CardBack prefabs at world x = -5, 0 and 5, using this object's rotation, and makes
 * them its children.
 */
using UnityEngine;

public class DailyEvent : MonoBehaviour {

	GameObject[] cards = new GameObject[3];
	
	// Use this for initialization
	void Start () {

        cards[0] = Instantiate(Resources.Load("CardBack"), new Vector3(-5,0,0), transform.rotation) as GameObject;
        cards[1] = Instantiate(Resources.Load("CardBack"), new Vector3(0, 0, 0), transform.rotation) as GameObject;
        cards[2] = Instantiate(Resources.Load("CardBack"), new Vector3(5, 0, 0), transform.rotation) as GameObject;
        
        foreach (GameObject card in cards)
		{
            // Setting the parent keeps each card's world position, and from then on the cards move
            // with this object.
            card.transform.parent = transform;
		}
		
	}
	
	// Update is called once per frame
	void Update () {



    }
}

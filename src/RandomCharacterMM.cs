/*
 * Gives the sibling Image a random sprite from characterPic on start; the array must not be empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomCharacterMM : MonoBehaviour {
	public Sprite[] characterPic = new Sprite[0];
	Image imageComp;
	// Use this for initialization
	void Start () {
		imageComp = GetComponent<Image> ();
		imageComp.sprite = characterPic [Random.Range (0, characterPic.Length)];
	}
	
	
}

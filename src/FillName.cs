/*
 * Writes into this Text the name of the character whose index is on the grandparent Card, on Start
 * and again each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillName : MonoBehaviour {

    Text t;

	// Use this for initialization
	void Start () {
        t = GetComponent<Text>();
        int i = transform.parent.parent.GetComponent<Card>().indice;
        t.text = UFE.config.characters[i].characterName;
	}

    void Update()
    {
    }

	void OnEnable()
	{
		t = GetComponent<Text> ();
		int i = transform.parent.parent.GetComponent<Card>().indice;
		t.text = UFE.config.characters [i].characterName;
	}
}

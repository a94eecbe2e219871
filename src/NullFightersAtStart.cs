using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NullFightersAtStart : MonoBehaviour {

    public Image p1, p2;
    public Sprite Questionmark;

	// Use this for initialization
	IEnumerator Start () {
        // Waits a moment so other Start code runs first, then puts the question mark on both
        // fighter slots.
        yield return new WaitForSeconds(0.001f);
        p1.GetComponent<Image>().sprite = Questionmark;
        p2.GetComponent<Image>().sprite = Questionmark;
    }

	// Update is called once per frame
	void Update () {
	
	}
}

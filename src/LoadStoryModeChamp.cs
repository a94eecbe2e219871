/*
 * Sets this Image to the portrait of the player 1 character, found by comparing UFE.GetPlayer1()
 * with each configured character.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadStoryModeChamp : MonoBehaviour {

    // Use this for initialization
    void Start () {
        for (int i = 0; i < UFE.config.characters.Length; i++)
        {
            if (UFE.GetPlayer1() == UFE.config.characters[i])
            {
                GetComponent<Image>().sprite = CharacterManager.instance.personajes[i].Portraits;
            }
        }
    }
}

/*
 * Sets this Image to the in-game portrait of player 1 or player 2 from CharacterManager, using the
 * index of the matching configured character, and retries each frame while no sprite is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortraitInGame : MonoBehaviour {

    public bool player1;
	// Use this for initialization
	void Start () {
        init();
	}



    void OnEnable()
    {
    }

    void init()
    {

        if (player1)
        {
            for (int i = 0; i < UFE.config.characters.Length; i++)
            {
                // Player 1 matches on exact characterName, while player 2 matches when its object
                // name contains the character's name, so the last contained name wins.
                if (UFE.config.player1Character.characterName == UFE.config.characters[i].characterName)
                {
                    GetComponent<Image>().sprite = CharacterManager.instance.personajes[i].PortraitInGame;
                }
            }
        }
        else
        {
            for (int i = 0; i < UFE.config.characters.Length; i++)
            {
                if (UFE.config.player2Character.name.Contains(UFE.config.characters[i].name))
                {
                    GetComponent<Image>().sprite = CharacterManager.instance.personajes[i].PortraitInGame;
                }
            }
        }
		
	}

    // Update is called once per frame
    void Update () {
        // Retries while no match has been found, since the loops leave the sprite unset when
        // nothing matches.
        if (GetComponent<Image>().sprite == null)
        {
            init();
        }
	}
}

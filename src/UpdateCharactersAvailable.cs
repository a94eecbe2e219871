/*
 * At Start, makes every character at level 3 or more selectable in both story and versus mode,
 * then shows the rate-me panel and detaches it from its parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpdateCharactersAvailable : MonoBehaviour {

    void Start()
    {
        updateCharactersAvailable();
        CharacterManager.instance.showRateMe();
        CharacterManager.instance.RateMePanel.transform.parent = null;
   
    }

    void Update()
    {
    }

    void updateCharactersAvailable()
    {
        List<int> personajes = new List<int>();
        for (int i = 0; i < CharacterManager.instance.personajes.Count; i++)
        {
            if (CharacterManager.instance.personajes[i].level>=3)
            {
                personajes.Add(i);
            }
        }
        // Both settings receive the same list object, so a later change made through one is seen
        // through the other.
        UFE.config.storyMode.selectableCharactersInStoryMode = personajes;
        UFE.config.storyMode.selectableCharactersInVersusMode = personajes;
    }

}

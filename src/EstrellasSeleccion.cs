/*
 * After a short delay, finds the character whose small profile picture is on the parent Image,
 * shifts the stars 90 units right for an evil character, and lights as many stars as its level
 * minus 3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class EstrellasSeleccion : MonoBehaviour {

	public int character;
    public List<GameObject> Estrellas;

    Texture2D portrait;

	// Use this for initialization
    IEnumerator Start () {
        yield return new WaitForSeconds(0.01f);
        keepStarsUpdated();
    }
	
    void keepStarsUpdated()
    {
        portrait = transform.parent.GetComponent<Image>().mainTexture as Texture2D;
        int personaje = -1;
        // Matches by texture equality; if several characters share a texture, the last index wins,
        // and -1 means no match, which leaves every star off.
        for (int i = 0; i < UFE.config.characters.Length; i++)
        {
            if (portrait == UFE.config.characters[i].profilePictureSmall)
            {
                personaje = i;
            }
        }

        //Ajustar si es evil
        if ((personaje >= 0)&&(CharacterManager.instance.isCharacterEvil(personaje)))
        {
            transform.localPosition += new Vector3(90f, 0f, 0f);
        }


        foreach (GameObject g in Estrellas)
        {
            g.SetActive(false);
        }

        if (personaje >= 0)
        {
            for (int i = 0; i < Estrellas.Count && i < CharacterManager.instance.personajes[personaje].level - 3; i++)
            {
                Estrellas[i].SetActive(true);
            }
        }
    }

    
}

/*
 * Shows as many of the listed star objects as one player's difficulty level minus 3, refreshing
 * them every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class EstrellasLoading : MonoBehaviour {

    public int player;
    public List<GameObject> Estrellas;

	// Use this for initialization
	void Start () {
        StartCoroutine(keepStarsUpdated());
   
	}

    IEnumerator keepStarsUpdated()
    {
        int estrellasActivadas;

        if (player == 1)
        {
            // The level is read only once: level 5 lights 2 stars, level 3 or less lights none,
            // and later level changes are not seen by the loop below.
            estrellasActivadas = DificultadManager.instance.p1Level - 3;
        }
        else
        {
            estrellasActivadas = DificultadManager.instance.p2Level - 3;
        }
           
        while (true)
        {
            foreach (GameObject g in Estrellas)
            {
                g.SetActive(false);
            }

            for (int i = 0; i < Estrellas.Count && i < estrellasActivadas; i++)
            {
                Estrellas[i].SetActive(true);
            }

            yield return new WaitForSeconds(.1f);
        }
    }
}

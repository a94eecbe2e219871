/*
 * Collects the star objects once at Awake and shows the first n of them on each build call.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarsConstructor : MonoBehaviour {

    List<GameObject> Stars = new List<GameObject>();

    int currentActive = -1;

    void Awake()
    {
        init();
    }

    void init()
    {
        // Only grandchildren are taken: the children of an "EstrellasGroup" object under a child
        // whose name contains "Estrellas", in hierarchy order.
        foreach (Transform t in transform)
        {
            if(t.gameObject.name.Contains("Estrellas"))
            {
                foreach (Transform t2 in t)
                {
                    if (t2.gameObject.name == "EstrellasGroup")
                    {
                        foreach (Transform t3 in t2)
                        {
                            Stars.Add(t3.gameObject);
                        }
                    }
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Repeating the last n returns at once. Otherwise every star is switched off and the first n
    /// are switched on; for example, build(3) with 5 stars lights the first three.
    /// </summary>
    public void build(int n)
    {
        if (currentActive == n)
        {
            return;
        }

        foreach (GameObject g in Stars)
        {
            g.SetActive(false);
        }

        for (int i = 0; i < Stars.Count; i++)
        {
            currentActive = n;

            if (i < n)
            {
                Stars[i].SetActive(true);
            }
        }
    }
}

/*
 * A star rating panel: clicking star n fills the stars up to n with an animation, and Rate stores
 * a flag and opens the store page for ratings above 3 before hiding the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;



public class RateMe : MonoBehaviour {

    public List<Image> Stars;
    public Sprite Empty, Full;
    int numStars = 0;

    public bool AmazonBuild { get; private set; }

    void Start()
    {
        AmazonBuild = false;
    }

    public void star_clicked(int n)
    {
        // Stops any fill still running, so that two clicks never animate the stars at the same
        // time.
        StopAllCoroutines();
        StartCoroutine(manage_stars(n));
    }

    IEnumerator manage_stars(int n)
    {
        numStars = n;
        // Full stars animate 0.15 s apart, and stars from index n on are emptied only after those
        // waits; for example, clicking 2 after 5 empties stars 3 to 5 about 0.3 s later.
        for (int i = 0; i < Stars.Count; i++)
        {
            if (i < n)
            {
                Stars[i].sprite = Full;
                Stars[i].GetComponent<Animator>().SetTrigger("pick");
                yield return new WaitForSeconds(.15f);
            }
            else
            {
                Stars[i].sprite = Empty;
            }
        }
    }

    public void Rate()
    {
        // Ratings of 4 or more set RATE_ME and open the page; lower ratings only close the panel.
        if (numStars > 3)
        {
            PlayerPrefs.SetInt("RATE_ME", 1);
            
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.mitato.superherofighter2");
        }

        gameObject.SetActive(false);
    }
}

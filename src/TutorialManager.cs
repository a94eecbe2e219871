/*
 * Runs the first-play tutorial: next reveals the phase objects in Fases one at a time,
 * showPickAHero spawns three random tutorial heroes, and pickHeroe unlocks the chosen one, stores
 * FIRST_RUN and loads the "LoadingAsync" scene. pickEarth and pickGood record the choices that
 * showPickAHero passes to CharacterManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : Singletone<TutorialManager>
{

    public AudioClip yeah;
    public List<GameObject> Fases;
    public List<Character> TutorialHeroes;
    public List<Transform> PickPrefabsPositions;
    public GameObject PickAHeroPanel;
    List<Animator> tutorialHeroAnimators;
    public bool Earth, Good;

    public TutorialManager()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    void yeahh()
    {
        GetComponent<AudioSource>().PlayOneShot(yeah);
    }

    public void reloadScene()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void showTutorial()
    {
        next(false);
    }

    public void next()
    {
        next(false);
    }

    /// <summary>
    /// Activates the first inactive phase. Phases 0 to 2 chain themselves through Invoke, 0.5 s
    /// apart; from phase 3 on, a call with answered false returns without any change, so only
    /// next(true) moves further.
    /// </summary>
    public void next(bool answered)
    {
        for (int i = 0; i < Fases.Count; i++)
        {
			if (i > 2 && !answered) {
				return;
			}

            if (!Fases[i].activeSelf)
            {
                Fases[i].SetActive(true);
                if (i < 3)
                    Invoke("next", 0.5f);
                break;
            }
        }

    }

    public void showPickAHero()
    {
        CharacterManager.instance.pickEarthOrAlienGoodOrEvil(Earth, Good);
        instanceHeroes();
        PickAHeroPanel.SetActive(true);
        Fases[0].SetActive(false);

    }

    public void pickEarth(bool b)
    {
        Earth = b;
    }

    public void pickGood(bool b)
    {
        Good = b;
    }

    /// <summary>
    /// Draws random entries from tutorialPJs until TutorialHeroes holds 3 distinct ones, counting
    /// any already set in the inspector; tutorialPJs needs at least 3 distinct characters, or the
    /// loop never ends.
    /// </summary>
    public void instanceHeroes()
    {
        int personajesCount = CharacterManager.instance.tutorialPJs.Count;
        while (TutorialHeroes.Count != 3)
        {
            Character c = CharacterManager.instance.tutorialPJs[Random.Range(0, personajesCount)];
            if (!TutorialHeroes.Contains(c))
            {
                TutorialHeroes.Add(c);
            }
        }
        tutorialHeroAnimators = new List<Animator>();

        // Each spawned copy has its HitBoxesScript off and triple scale, and its Animator is kept
        // at the same index for pickHeroe.
        for (int i = 0; i < 3; i++)
        {
            GameObject p = Instantiate(TutorialHeroes[i].Prefab, PickPrefabsPositions[i].position, PickPrefabsPositions[i].rotation) as GameObject;
            p.GetComponent<HitBoxesScript>().enabled = false;
            p.transform.localScale = new Vector3(3f, 3f, 3f);
            tutorialHeroAnimators.Add(p.GetComponent<Animator>());
        }
    }

    public void pickHeroe(int n)
    {
        // Only the first pick counts, so extra clicks during the 1.5 s wait before the scene load
        // do nothing.
        if (alreadyPickedAHero)
        {
            return;
        }
        alreadyPickedAHero = true;

        yeahh();
        tutorialHeroAnimators[n].SetTrigger("pick");

        CharacterManager.instance.unlockChampion(TutorialHeroes[n]);
        PlayerPrefs.SetString("FIRST_RUN", "no");

        print("escribimos key first run");
        StartCoroutine(loadNextLevel());
    }

    bool alreadyPickedAHero = false;

    IEnumerator loadNextLevel()
    {
        yield return new WaitForSeconds(1.5f);
        Application.LoadLevel("LoadingAsync");
    }
}

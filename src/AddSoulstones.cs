/*
 * Listens for game ends and gives player 1 dragon souls on a win, scaled by difficulty. Each end
 * also requests an end-game video, at most once per 30 seconds, guarded by isWorking. A saved
 * timestamp blocks a second award within 5 seconds of the last one.
 */
using UnityEngine;
using System.Collections;

public class AddSoulstones : MonoBehaviour {

    bool isWorking = false;
    string key_time_round_won = "key_round_won_time";

    // Use this for initialization
    void Start () {
        UFE.OnGameEnds += OnRoundEnds;
        // Seeding -20 lets the first win pass the 5-second check: at Time.time 0 the gap is 20.
        PlayerPrefs.SetFloat(key_time_round_won, -20f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator WaitToNextEnd()
    {
        Singletone<AdManager>.instance.mostrar_video_endgame();
        // isWorking stays true for these 30 seconds, so game ends in that window start no further
        // video coroutine.
        yield return new WaitForSeconds(30);
        isWorking = false;
    }

    void OnRoundEnds(CharacterInfo winner, CharacterInfo loser)
    {
        if (!isWorking)
        {
            isWorking = true;
            StartCoroutine(WaitToNextEnd());
        }
        // Example: difficulty 3 adds 3 souls, 2 adds 2 and 4 adds 5; any other difficulty adds
        // nothing.
        if (winner == UFE.config.player1Character && Time.time-PlayerPrefs.GetFloat(key_time_round_won,0)>5f)
        {
            PlayerPrefs.SetFloat(key_time_round_won, Time.time);
            print("end round p1 win ");

            if (Singletone<DificultadManager>.instance.dificultad == 2) { 
                Singletone<DragonSouls>.instance.dragonSouls = Singletone<DragonSouls>.instance.dragonSouls+ 2;
            }
            if (Singletone<DificultadManager>.instance.dificultad == 3)
            {
                Singletone<DragonSouls>.instance.dragonSouls = Singletone<DragonSouls>.instance.dragonSouls + 3;
            }
            if (Singletone<DificultadManager>.instance.dificultad == 4)
            {
                Singletone<DragonSouls>.instance.dragonSouls = Singletone<DragonSouls>.instance.dragonSouls + 5;
            }

        }
        else
        {
            print("end round");
        }
    }

    /// <summary>
    /// Unsubscribing keeps the static event from calling into a destroyed component.
    /// </summary>
    void OnDestroy() { UFE.OnGameEnds -= OnRoundEnds; }
}

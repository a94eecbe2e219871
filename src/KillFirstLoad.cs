/*
 * On the first run, deletes FirstLoad and sets IsKilled. While Rewarded is unset, FIRST_RUN is set
 * and FirstLoad is absent, it deletes FIRST_RUN and sets Rewarded.
 */
using UnityEngine;

public class KillFirstLoad : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("IsKilled", 0) == 0) {

			PlayerPrefs.DeleteKey ("FirstLoad");
			PlayerPrefs.SetInt ("IsKilled", 1);
		}

		if (!PlayerPrefs.HasKey ("Rewarded") && PlayerPrefs.HasKey ("FIRST_RUN") && !PlayerPrefs.HasKey ("FirstLoad"))
		{
			PlayerPrefs.DeleteKey ("FirstLoad");
			PlayerPrefs.DeleteKey ("FIRST_RUN");
			PlayerPrefs.SetInt ("Rewarded", 1);
		}
	}
}

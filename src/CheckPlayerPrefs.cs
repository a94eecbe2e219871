using UnityEngine;

public class CheckPlayerPrefs : MonoBehaviour {
    private GameObject temp;
	// Use this for initialization
	void Start () {
        if(PlayerPrefs.GetInt("Rewarded") == 1)
        {
            temp = GameObject.Find("CanvasGroup/Canvas/CreditsScreen(Clone)/RewardPanel");
            temp.SetActive(true);
            Singletone<DragonSouls>.instance.dragonSouls += 36;
            // Clearing the flag after crediting means each grant pays out only once across
            // launches.
            PlayerPrefs.SetInt("Rewarded",0);
        }

	}

    public void Close()
    {
        // Only set when the reward branch ran in Start.
        temp.SetActive(false);
    }

}

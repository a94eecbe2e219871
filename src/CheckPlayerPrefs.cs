using UnityEngine;

public class CheckPlayerPrefs : MonoBehaviour {
    private GameObject temp;
	// Use this for initialization
	void Start () {
        temp = GameObject.Find("CanvasGroup/Canvas/CreditsScreen(Clone)/RewardPanel");
        if(PlayerPrefs.GetInt("Rewarded") == 1)
        {
            temp.SetActive(true);
            Singletone<DragonSouls>.instance.dragonSouls += 36;
            // Clearing the flag after crediting means each grant pays out only once across
            // launches.
            PlayerPrefs.SetInt("Rewarded",0);
        }
        else temp.SetActive(false);

	}

    public void Close()
    {
        temp.SetActive(false);
    }

}

using UnityEngine;

public class CheckPlayerPrefs : MonoBehaviour {
    private GameObject rewardPanel;
	// Use this for initialization
	void Start () {
        rewardPanel = GameObject.Find("CanvasGroup/Canvas/CreditsScreen(Clone)/RewardPanel");
        // A stored Rewarded flag of 1 shows the panel and adds 36 dragon souls, then resets to 0
        // so a later Start does not grant them again.
        if(PlayerPrefs.GetInt("Rewarded") == 1)
        {
            rewardPanel.SetActive(true);
            Singletone<DragonSouls>.instance.dragonSouls += 36;
            PlayerPrefs.SetInt("Rewarded",0);
        }
        else rewardPanel.SetActive(false);

	}

    public void Close()
    {
        // Hides the panel looked up in Start, so Start must have run first.
        rewardPanel.SetActive(false);
    }

}

/*
 * Keeps the story-mode stage as a singleton. The stage number goes into the win and loss screen
 * hits sent through Analytics.gua, and modify shifts the stage and retunes the AI input frequency
 * in UFE.config.
 */
using UnityEngine;

public class AnaliticsStoryMode : Singletone<AnaliticsStoryMode>
{
	public int stage;
	// Use this for initialization

	void Start () {
	}

	public void SendWin()
	{
		Analytics.gua.sendAppScreenHit ("Round WON " + stage.ToString ());
		print ("round won " + stage.ToString ());
	}

	public void SendLost()
	{
		Analytics.gua.sendAppScreenHit ("Round LOST " + stage.ToString ());
		print ("round lost " + stage.ToString ());
	}

	public void modify(int n)
	{
		stage+=n;

		// Stage 1 gives 0.25, and each later stage takes off 0.025, down to 0.025 at stage 10. Any
		// other value, including 0, negatives and stages past 10, gives 0. For example, stage 3
		// with modify(2) becomes 5 and sets 0.15.
		switch(stage)
		{
		case 1:
			UFE.config.aiOptions.inputFrequency = 0.25f;
		break;
		case 2:
			UFE.config.aiOptions.inputFrequency = 0.225f;
		break;
		case 3:
			UFE.config.aiOptions.inputFrequency = 0.2f;
		break;
		case 4:
			UFE.config.aiOptions.inputFrequency = 0.175f;
		break;
		case 5:
			UFE.config.aiOptions.inputFrequency = 0.15f;
		break;
		case 6:
			UFE.config.aiOptions.inputFrequency = 0.125f;
		break;
		case 7:
			UFE.config.aiOptions.inputFrequency = 0.1f;
		break;
		case 8:
			UFE.config.aiOptions.inputFrequency = 0.075f;
		break;
		case 9:
			UFE.config.aiOptions.inputFrequency = 0.05f;
		break;
		case 10:
			UFE.config.aiOptions.inputFrequency = 0.025f;
		break;
		default:
			UFE.config.aiOptions.inputFrequency = 0f;
		break;
		}
	}
}

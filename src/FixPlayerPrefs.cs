/*
 * Copies the saved CHAMPION_LEVEL_ value into the sibling Character, but only when its index is
 * below the number of UFE characters.
 */
using UnityEngine;

public class FixPlayerPrefs : MonoBehaviour
{

	private Character cha;
	private int i;

	void Awake()
	{
		cha = GetComponent<Character>();
		foreach (var info in UFE.config.characters)
		{
			if (PlayerPrefs.HasKey("CHAMPION_LEVEL_" + i) && cha.index == i)
			{
				cha.level = PlayerPrefs.GetInt("CHAMPION_LEVEL_" + i);
			}
			i++;
		}
	}

}

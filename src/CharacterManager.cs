/*
 * Owns the character list, which is sorted by index on start. A returning player, marked by
 * FIRST_RUN being "no", gets a chain of portrait downloads for unlocked characters with no
 * portrait on disk before LoadingAsync is loaded. Anyone else sees the tutorial. Unlocking picks a
 * random character below level 3 and saves levels under CHAMPION_LEVEL_ plus the character's
 * index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterManager : Singletone<CharacterManager>
{
	public List<Character> personajes;
	public List<Character> tutorialPJs;
	public static List<Character> ready_to_unlock = new List<Character>();
	public static int champion_to_unlock;
	private List<Character> noPortraitCharacters;

	public AudioClip Rayo;

	private bool ratedShow;

	public GameObject RateMePanel;

	static int CompareListByIndex(Character c1, Character c2)
	{
		// Subtracting the indexes sorts in ascending order, e.g. 2 comes before 5 because 2 − 5 is
		// negative.
		return c1.index - c2.index;
	}

	void Start()
	{
		personajes.Sort(CompareListByIndex);
		if(PlayerPrefs.GetString("FIRST_RUN")=="no")
		{
			Debug.Log("Character Manager Start");
			CheckMissingPortraitsAndDownload();
			Application.LoadLevel("LoadingAsync");
		}
		else
		{
			Singletone<TutorialManager>.instance.showTutorial();
		}
	}

	public void CheckMissingPortraitsAndDownload()
	{
		noPortraitCharacters = DiscoverUnlockedCharactersWithNoPortrait();
		DownloadPortraitForNextCharacter();
	}

	/// <summary>
	/// Handles one character per call. The first entry is downloaded, or passed straight to the
	/// handler with 0 if its file already exists. The handler then calls back here, so the list
	/// empties from front to back. DownloadImage.Init runs only once the list is empty or a
	/// download result ends the chain.
	/// </summary>
	private void DownloadPortraitForNextCharacter()
	{
		Singletone<DownloadImage>.instance.isCheckingMissingImages = true;
		if (noPortraitCharacters.Count != 0)
		{
			int characterIndex = noPortraitCharacters [0].index;
			print ("about to download " + characterIndex);
			if (!Singletone<DownloadImage> .instance.ExistsPortraitInDisk (characterIndex))
			{
				StartCoroutine(Singletone<DownloadImage> .instance.DownloadPortrait (characterIndex, HandleMissingPortraitDownloaded));
			}
			else
			{	
				HandleMissingPortraitDownloaded (0);
			}
		}
		else
		{
			print ("missing portraits downloaded");
			Singletone<DownloadImage>.instance.isCheckingMissingImages = false;
			Singletone<DownloadImage>.instance.Init ();
		}

		Resources.UnloadUnusedAssets ();
	}

	private List<Character> DiscoverUnlockedCharactersWithNoPortrait ()
	{
		List<Character> removeablecharacters = new List<Character> ();
		foreach (Character character in personajes)
		{
			// Level 3 and above counts as unlocked here.
			if (character.level >= 3 && !Singletone<DownloadImage> .instance.ExistsPortraitInDisk (character.index))
			{
				removeablecharacters.Add (character);
			}
		}
		return removeablecharacters;
	}

	public bool isXcharacterLock (int x)
	{
		return true;
	}

	public bool isCharacterEvil (int x)
	{
		return personajes [x].gameObject.name.Contains ("Evil");
	}

	public void pickEarthOrAlienGoodOrEvil (bool earth, bool good)
	{
		foreach (Character personaje in personajes)
		{
			// Matches are appended, so a second call adds the same characters to tutorialPJs
			// again.
			if (personaje.Earth == earth && personaje.Good == good)
			{
				tutorialPJs.Add (personaje);
			}
		}
	}

	public void unlockChampion(Character c)
	{
		int index = personajes.IndexOf (c);
		personajes[index].level = 3;
		PlayerPrefs.SetInt("CHAMPION_LEVEL_" + c.index.ToString(), 3);
		PlayerPrefs.Save();
	}

	public void levelUpChampion(Character c)
	{
		int index = personajes.IndexOf (c);
		// The level is capped at 3, so a character already at 3 stays at 3.
		personajes[index].level ++;
		if (personajes[index].level > 3)
		{
			personajes[index].level = 3;
		}
		PlayerPrefs.SetInt("CHAMPION_LEVEL_" + c.index.ToString(), personajes[index].level);
		PlayerPrefs.Save();
	}

	public void showRateMe ()
	{
		// The panel appears at most once per session, only after 120 seconds of real time, and
		// only while RATE_ME is 0.
		if (PlayerPrefs.GetInt ("RATE_ME", 0) == 0 && Time.realtimeSinceStartup > 120 && !ratedShow)
		{
			ratedShow = true;
			Instantiate (RateMePanel);
		}
	}

	public int unlock_Random_Champion ()
	{
		ready_to_unlock.Clear ();
		foreach (var personaje in personajes)
		{
			if (personaje.level < 3)
			{
				ready_to_unlock.Add (personaje);
			}
		}
		// With nobody left below level 3, the player gets 15 souls and -1 in place of an index.
		// champion_to_unlock holds the position in ready_to_unlock, not the character index that
		// is returned.
		if (ready_to_unlock.Count == 0)
		{
			Singletone<DragonSouls>.instance.dragonSouls += 15;
			return -1;
		}
		champion_to_unlock = Random.Range (0, ready_to_unlock.Count);
		return ready_to_unlock[champion_to_unlock].index;
	}

	private void HandleMissingPortraitDownloaded (int resultCode)
	{
		// Any other result code stops the chain with the current character still first, and the
		// portraits fetched so far are loaded.
		if (resultCode == 0)
		{
			noPortraitCharacters.RemoveAt (0);
			DownloadPortraitForNextCharacter ();
		}
		else
		{
			Singletone<DownloadImage>.instance.isCheckingMissingImages = false;
			Singletone<DownloadImage>.instance.Init ();
		}
	}
}

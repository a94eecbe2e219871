/*
 * Handles a click on a dealt card. The first click in each event grants the card's reward, locks
 * further picks through the shared cardClicked flag and starts the flip animation. Once three
 * cards are counted, the end-of-cards panel appears three seconds later.
 */
using UnityEngine;
using System.Collections;
using System;

public class DECardBehavior : MonoBehaviour {


	private Animator anim;
	private bool hitted = false;
	private int cardsClicked;
	private GameObject videoPanel;
	/// <summary>
	/// Static so that DECardGenerator.Start can assign it once for every card it deals.
	/// </summary>
	public static GameObject endOfCardsPanel;

    public int dragonSoulsForCard = 5;

	// Use this for initialization
	void Start () {
		
		anim = GetComponent<Animator>();
		// The card's animator stays frozen until the card is clicked.
		anim.speed = 0;
		
	}
	
	/// <summary>
	/// Pauses the animation, then Wait shows the video panel two seconds later.
	/// </summary>
	void ChooseNext () {
		anim.speed = 0;
		StartCoroutine(Wait());
	}

	void OnMouseDown () {
		
		if (Singletone<GlobalVariables>.instance.cardClicked == false )
		{
		
			
            if (tag.Equals("CharacterCard") && DECardGenerator.characterToUnlock != -1) {
                // Unlocks the pending champion, then downloads its image by its index in
                // personajes; a card dealt with none left (-1) unlocks nothing.
                Singletone<CharacterManager>.instance.unlockChampion(CharacterManager.ready_to_unlock[CharacterManager.champion_to_unlock]);

                StartCoroutine(Singletone<RequestImage>.instance.DownloadOnDemand(Singletone<CharacterManager>.instance.personajes.IndexOf(CharacterManager.ready_to_unlock[CharacterManager.champion_to_unlock])));
            }
            // Instantiate adds "(Clone)" to prefab names, so these checks match the stone prefabs
            // dealt by DECardGenerator.
            if (name == "CardStone1(Clone)") {
                Singletone<DragonSouls>.instance.dragonSouls+=1;
		}
            if (name == "CardStone3(Clone)") {
                Singletone<DragonSouls>.instance.dragonSouls+=3;
		}
            if (name == "CardStone5(Clone)") {
                // The five-stone card grants the field value, which is 5 unless changed in the
                // inspector.
                Singletone<DragonSouls>.instance.dragonSouls += dragonSoulsForCard;
		}
		
			// This will prevent the player from picking more than 1 card per video/event
			Singletone<GlobalVariables>.instance.cardClicked = true;
		
			cardsClicked = Singletone<GlobalVariables>.instance.CardCount();
			// The count comes from GlobalVariables, so cards picked in earlier events also count
			// toward the limit of three.
			if (cardsClicked >= 3)
			{
				Invoke("NoMoreCards",3);
			}
		anim.speed = 1;
		anim.SetBool("ActivateRotation", true);
		
		
		
		if (anim.speed == 0)
		{
			anim.speed =1;
		}
		
		
		
		hitted = true;
		}
		
	}
	
	void Update () {
	
	
	
		// After this card has been hit, any later click resumes a paused animation.
		if(Input.GetMouseButtonDown(0) && hitted == true )
		{
		anim.speed = 1;
		}
		
		
	}
	
	
	
	
	void NoMoreCards()
	{
		print("Ya has cogido todas las cartas");
		Singletone<GlobalVariables>.instance.cardClicked = true;
		Singletone<GlobalVariables>.instance.VideoWatched();
		endOfCardsPanel.SetActive(true);
		
	}

   IEnumerator Wait () 
	{
		yield return new WaitForSeconds(2);
		Singletone<GlobalVariables>.instance.ShowVideoPanel();
		
	}
	
	
	
}

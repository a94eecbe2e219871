/*
 * Shared scene state. The video panel opens only after a card was clicked. CardCount adds one
 * while the count is below 3, so 2 becomes 3, and after that it keeps returning 3.
 */
using UnityEngine;

public class GlobalVariables : Singletone<GlobalVariables> {
	public GameObject videoPanel;
	public bool cardClicked;
	public int cardCount;
	public int defeatedOpponents;
	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShowVideoPanel(){
		if(cardClicked == true){
			videoPanel.SetActive(true);
		}
	}
	
	public void VideoWatched(){
		videoPanel.SetActive(false);
	}

	public void GoToMainMenu(){
		Application.LoadLevel("SeleccionIdioma");
	}

	public int CardCount(){
		if (cardCount < 3) {
			cardCount ++;
		}
		else {
		}
	return cardCount;
	}
}

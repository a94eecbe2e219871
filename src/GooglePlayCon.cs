/*
 * Unity component whose public methods forward to shared Google Play connection and manager
 * instances, or switch scenes.
 */
using UnityEngine;
using SA.Common.Pattern;

public class GooglePlayCon : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
	
	}
	// Update is called once per frame
	void Update () {

	}
	public void Conection(){
		Singleton<GooglePlayConnection>.Instance.Connect ();
	}
	public void Disconection(){
		Singleton<GooglePlayConnection>.Instance.Disconnect ();
	}
	public void Achieve(){
		Singleton<GooglePlayManager>.Instance.ShowAchievementsUI ();
	}
	public void Leader(){
		Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI ();
	}
	public void GoAds(){
		// The named scene must be included in the build settings for this load to succeed.
		Application.LoadLevel ("ButtonTestAds");
	}
}

/*
 * Shows this image and the daily event image only while today's login flag is unset.
 * loginDiarioDone sets the flag and loads the DailyEvent scene. The key joins the year and the day
 * of the year, so a new day gets a new flag.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LoginDiario : MonoBehaviour {
    public GameObject PanelLoginDiario;
    Image i; 
    
    private string KEY_login_diario = "key_login_diario_"; 
    void Awake()
    {
        i = GetComponent<Image>();
         // Example: on day 45 the key is key_login_diario_ plus the year, then _45; any stored
         // value other than 1 counts as not done.
         if (PlayerPrefs.GetInt(KEY_login_diario + DateTime.Now.Year.ToString() + "_" + DateTime.Now.DayOfYear.ToString(), 0) ==1 ) {
             i.enabled = false;
             dailyEvent.enabled = false; 
         }
        else{
            i.enabled = true;
            dailyEvent.enabled = true; 
        }
    }
	// Use this for initialization
	void Start () {
	
	}
    public GameObject panelCompleted;
    public GameObject panelLogin; 
    public GameObject panelUnavailable; 
    public UnityEngine.UI.Image image_champion_unlocked; 
    public Image dailyEvent; 

    
    public void loginDiarioDone()
    {
        PlayerPrefs.SetInt(KEY_login_diario + DateTime.Now.Year.ToString() + "_" + DateTime.Now.DayOfYear.ToString(), 1);
        Application.LoadLevel("DailyEvent");
    }
	

}

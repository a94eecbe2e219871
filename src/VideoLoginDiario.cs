/*
 * Video button for the daily login: it is interactable only while the ad manager reports a video,
 * and it listens for the video end only while enabled. A finished view clears cardClicked and
 * reports the viewing to GlobalVariables.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.Advertisements;

public class VideoLoginDiario : MonoBehaviour {
    public Button b;
    public LoginDiario loginDiario; 
    void Start()
    {

    }
    void Update()
    {  
        // Polled every frame, so the button follows availability without further events.
        b.interactable = Singletone<AdManager>.instance.is_video_available();

    }
    public void show_video()
    {
        Singletone<AdManager>.instance.mostrar_video(false); 
    }

    public void eventEndVideo()
    {
        ShowResult resultado = Singletone<AdManager>.instance.get_video_state();
        switch (resultado)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Finished:
                // Only a finished video rewards; failed, skipped and other results do nothing.
                showReward();
                
                break;
            case ShowResult.Skipped:
                break;
            default:
                break;
        }
           
    }
    private void showReward()
    {
        // cardClicked is cleared before VideoWatched runs.
        Singletone<GlobalVariables>.instance.cardClicked = false; 
        Singletone<GlobalVariables>.instance.VideoWatched(); 
    }
    
            
   
    void OnEnable()
    {
        // Paired with OnDisable, so a disabled button receives no rewards.
        AdManager.OnVideoEnd += eventEndVideo;
    }
    void OnDisable()
    {
        AdManager.OnVideoEnd -= eventEndVideo;
    }
}

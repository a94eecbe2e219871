using UnityEngine;
using System.Collections;

public class CheckInternet : MonoBehaviour {

    GameObject connTextClone;
    public string address = "http://google.com";

	// Use this for initialization
    // Llamamos a la corrutina desde el inicio

	void Start ()
    {
        StartCoroutine(CheckConnectionToMasterServer());
	}

    /// <summary>
    /// Any error fetching the page counts as offline.
    /// </summary>
    IEnumerator CheckConnectionToMasterServer(int wait = 0)
    {
        bool isConnected = false;
        WWW www = new WWW(address);
        yield return www;
        if (www.error != null)
        {
            isConnected = false;
        }
        else
        {
            isConnected = true;
        }
        ContinueWithConnection(isConnected);        
    }

    //Comprueba si hay conexión y muestra u oculta el aviso según el resultado

    void ContinueWithConnection(bool connected)
    {
        if (connected == false)
        {

            // Spawns at most one panel, and the panel clone running this script never spawns
            // another.
            if ((connTextClone == null) && (name != "NoConnectionPanel(Clone)"))
            {
                connTextClone = Instantiate(Resources.Load("NoConnectionPanel")) as GameObject;
                connTextClone.transform.parent = transform.parent;
                connTextClone.transform.localPosition = new Vector3(0, 0, 0);

                
            }


            // A time scale of 0 pauses the game, but the WWW wait does not use scaled time, so
            // Retry can still check again.
            Time.timeScale = 0;
            print(Time.timeScale);

        }
        else
        {
            print(Time.timeScale);
            // On the panel clone, being back online hides the panel itself.
            if (name == "NoConnectionPanel(Clone)")
            {                
                gameObject.SetActive(false);
            }
            Destroy(connTextClone);
            Time.timeScale = 1;
            
        }
    }

    // En caso de no tener conexión el usuario puede pulsar retry y si sigue sin conexión le sigue saliendo el mensaje

    public void Retry()
    {
        // Unpauses before checking again; if the result is still offline, the game pauses again.
        Time.timeScale = 1;
        StartCoroutine(CheckConnectionToMasterServer());
    }
}

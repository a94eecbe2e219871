/*
 * Calls AdManager's mostrar_interstitial with false each time this object is enabled.
 */
using UnityEngine;

public class ShowInterstitial : MonoBehaviour {

    void OnEnable()
    {
        AdManager.instance.mostrar_interstitial(false);
    }
}

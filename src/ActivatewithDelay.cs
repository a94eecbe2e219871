/*
 * Waits delay seconds after start, then switches on every object in toActivate, once per Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActivatewithDelay : MonoBehaviour {

    public float delay;
    public List<GameObject> toActivate;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        foreach(GameObject g in toActivate)
        {
            g.SetActive(true);
        }
    }


}

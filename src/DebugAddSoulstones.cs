using UnityEngine;
using UnityEngine.UI;

public class DebugAddSoulstones : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Each time this Start runs, 2000 soul stones are added.
        Singletone<DragonSouls>.instance.dragonSouls += 2000; 
	}
	

}

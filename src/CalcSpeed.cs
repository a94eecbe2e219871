/*
 * Drives a weapon trail from the static activateTrail flag, which any script can set. Update turns
 * the trail on, and StopTrail fades it out over 0.3 seconds and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class CalcSpeed : MonoBehaviour {

    private float dispSpeed;
    Vector3 lastPosition = Vector3.zero;
    public Xft.XWeaponTrail xWeapon;
    public static bool activateTrail;

    // Use this for initialization
    void Start()
    {

        xWeapon.Deactivate();

    }

    void FixedUpdate()
    {
        dispSpeed = (transform.position - lastPosition).magnitude / Time.deltaTime;
        lastPosition = transform.position;
        
    }
   
    void Update()
    {
        if (activateTrail == true)
        {
            xWeapon.Activate();
            StartCoroutine(StopTrail());
        }
    }

    IEnumerator StopTrail()
    {
        // Yielding an integer waits only one frame, so the fade starts on the frame after
        // activation.
        yield return 31;
        xWeapon.StopSmoothly(0.3f);
        activateTrail = false;
    }

    public void DoTrail()
    {
    }
}

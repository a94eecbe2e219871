/*
 * Holds a weapon object in a character's hand for the length of a move. Init starts it: the
 * animator restarts "silly_dancing", obj may be replaced by a new copy, and the trail turns on
 * after 0.2 seconds. Finished ends it after timeToVanish seconds, on any UFE hit, or when the
 * static hitted flag is set. It moves obj to the end point and stops the trail and the pending
 * coroutines.
 */
using UnityEngine;
using System.Collections;

public class FixWeapons : MonoBehaviour
{
	public Transform targetRight;
	public Transform targetLeft;
	public float timeToVanish = 2;
	public GameObject obj;

	public Transform initialPos;
	public Transform endPosTrans;
	public Vector3 finishPos;

	public Xft.XWeaponTrail SimpleTrail;

	private bool trigger;
	public bool mirror;
	public bool leftHanded;

	public Animator anim;

	public static bool hitted;

	void Start()
	{
		UFE.OnHit += OnHit;
		if (SimpleTrail)
		{
			SimpleTrail.Deactivate();
		}
		if (!anim)
		{
			anim = obj.GetComponent<Animator>();
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Up to 91 degrees of yaw uses targetRight, and 270 or more uses targetLeft; leftHanded
		// swaps them. mirror, checked afterwards, sets the scale to 3.5 and uses targetLeft up to
		// 91 and targetRight from 270, whatever leftHanded says. Out of a move, obj is parked at
		// initialPos.
		if (trigger)
		{
			if (transform.eulerAngles.y <= 91)
			{
				if (leftHanded)
				{
					obj.transform.position = targetLeft.position;
					obj.transform.rotation = targetLeft.rotation;
				}
				else
				{
					obj.transform.position = targetRight.position;
					obj.transform.rotation = targetRight.rotation;
				}
			}
		}
		if (!trigger)
		{
			if (transform.eulerAngles.y > 91)
			{
				if (transform.eulerAngles.y < 270)
				{
					if (initialPos)
					{
						obj.transform.position = initialPos.position;
						obj.transform.rotation = initialPos.rotation;
					}
				}
			}
		}

		if (trigger)
		{
			if (transform.eulerAngles.y >= 270)
			{
				if (leftHanded)
				{
					obj.transform.position = targetRight.position;
					obj.transform.rotation = targetRight.rotation;
				}
				else
				{
					obj.transform.position = targetLeft.position;
					obj.transform.rotation = targetLeft.rotation;
				}
			}
		}


		if (mirror)
		{
			if (trigger)
			{
				if (transform.eulerAngles.y <= 91)
				{
					transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
					obj.transform.position = targetLeft.position;
					obj.transform.rotation = targetLeft.rotation;
				}
			}

			if (trigger)
			{
				if (transform.eulerAngles.y >= 270)
				{
					transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
					obj.transform.position = targetRight.position;
					obj.transform.rotation = targetRight.rotation;
				}
			}
		}
		// hitted is static and is cleared by the first instance whose Update reads it.
		if (hitted)
		{
			Finished();
			hitted = false;
		}
	}

	public void Init(GameObject tempObj)
	{
		StartCoroutine(CountToVanish());
		if (anim)
		{
			anim.Play("silly_dancing", -1, 0f);
		}
		if (tempObj)
		{
			// The copy is made here, in place of the last one; with a null tempObj the last obj is
			// used again.
			Destroy(obj);
			obj = Instantiate(tempObj);
		}
		trigger = true;
		StartCoroutine(Wait());
	}

	public void Finished()
	{
		if (endPosTrans)
		{
			obj.transform.position = endPosTrans.position;
			obj.transform.rotation = endPosTrans.rotation;
		}
		else
		{
			obj.transform.position = finishPos;
		}
		trigger = false;

		if (SimpleTrail)
		{
			SimpleTrail.Deactivate();
		}

		// Stopping the coroutines keeps a pending Wait from turning the trail back on after the
		// move has ended.
		StopAllCoroutines();
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.2f);
		if (SimpleTrail)
		{
			SimpleTrail.Activate();
		}
	}

	//Coroutine used to deactivate the fixweapon object after seconds specified
	IEnumerator CountToVanish()
	{
		yield return new WaitForSeconds(timeToVanish);
		Finished();
	}

	private void OnHit (HitBox strokeHitBox, MoveInfo move, CharacterInfo hitter)
	{
		Finished();
	}

	/// <summary>
	/// UFE.OnHit is static, so without unsubscribing it would keep calling this destroyed
	/// component.
	/// </summary>
	void OnDestroy() { UFE.OnHit -= OnHit; }
}

/*
 * Makes a cannon play its shoot animation with an enemy shot sound every 3 seconds while it is
 * above y -0.7. The timer pauses while block-lock is running or wind is in progress.
 */
using UnityEngine;

public class CannonMadlyFireDown : MonoBehaviour 
{
	float fireDown_ContorValue;
	float fireDown_ContorTimer;

	// Use this for initialization
	void Start ()
	{
		fireDown_ContorValue = 3f;
		// The first shot comes after 0.5 s; later ones wait fireDown_ContorValue, 3 s.
		fireDown_ContorTimer = 0.5f;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if(!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted)
		{
			if(!ProjectReferenceClass.windInProgress)
			{
				if(transform.position.y > -0.7f)
				{
					fireDown_ContorTimer -= Time.fixedDeltaTime;
					if(fireDown_ContorTimer < 0)
					{
						fireDown_ContorTimer = fireDown_ContorValue;
						// Start Fire Donw 
						StartShootDownAnimation();
					}
				}
			}
		}
	}

	private void StartShootDownAnimation()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Enemy_Shots",1f,false);
		transform.GetComponent<PlayFBXAnimation>().PlayThisAnimOnce("shoot");
	}
	private void ShootBulletDonw()
	{
		GameObject returnShoot = Instantiate( Resources.Load("ReturnShoot")) as GameObject;
		returnShoot.transform.position = transform.position;
	}
}

/*
 * A Clouds subclass that starts a cloud pass as soon as it spawns, turns on random return shots
 * with a shot time of 1 and plays a thunder sound. Whenever no cloud is active, it counts time and
 * brings the clouds back after CloudRepeatTime.
 */
using System.Security.Cryptography;
using UnityEngine;

public class ThunderSmoke : Clouds 
{
	void Start () 
	{
		waitTime = 3.7f;
		currentTime = 0f;
		BringTheClouds (new Vector3(0, 0, 0));
		ProjectReferenceClass.RandomReturnShootRef.enabled = true;
		ProjectReferenceClass.RandomReturnShootRef.SetShotTime(1);
		ProjectReferenceClass.SoundManagerRef.AddFxSound("thunder", 1, false);
	}
	
	void Update () 
	{
		base.Update ();

		if (cloudIsActive == false)
		{
			currentTime += Time.deltaTime;
			
			if (currentTime > ProjectReferenceClass.CustomVariablesRef.CloudRepeatTime)
				BringTheClouds(new Vector3(0, 0, 0));
		}
	}
}

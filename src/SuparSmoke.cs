/*
 * Cloud effect that appears at once and appears again whenever it is inactive past
 * CloudRepeatTime. On start it enables the random return shooter and passes 3 to SetShotTime.
 */
using UnityEngine;

public class SuparSmoke : Clouds {

	// Use this for initialization

	public SuparSmoke(){

	}
	void Start () {
		waitTime = 5;
		currentTime = 0;
		BringTheClouds(new Vector3(0,0,0));
		ProjectReferenceClass.RandomReturnShootRef.enabled = true;
		ProjectReferenceClass.RandomReturnShootRef.SetShotTime(3);
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();

		if(!cloudIsActive){
			currentTime += Time.deltaTime;

			if(currentTime > ProjectReferenceClass.CustomVariablesRef.CloudRepeatTime){
				BringTheClouds(new Vector3(0,0,0));
			}

		}


	}
}

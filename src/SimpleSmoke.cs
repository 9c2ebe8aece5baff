/*
 * Cloud effect that appears at once and appears again whenever it is inactive and its timer passes
 * CloudRepeatTime. On start it also refreshes the level-based variables and passes 999999 to
 * SetShotTime.
 */
using UnityEngine;

public class SimpleSmoke : Clouds {

	// Use this for initialization
	
	public SimpleSmoke(){

	}
	void Start () {
		waitTime = 5;
		currentTime = 0;
		BringTheClouds(new Vector3(0,0,0));
		ProjectReferenceClass.CustomVariablesRef.UpdateLevelBasedVars();
		ProjectReferenceClass.RandomReturnShootRef.SetShotTime(999999);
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

/*
 * Drives the audio settings popup. On start, and on each tapped toggle, it shows the On or Off
 * child of the "Sound" and "FX" objects and flips SoundManager's static multipliers between 0 and
 * 1. The "X" button plays a click and starts the closing tween; while paused it also reactivates
 * the pause menu objects.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The "Sound" toggle follows managerFxVolume and the "FX" toggle follows
		// managerSoundVolume; the tap handlers below keep the same pairing.
		if(SoundManager.managerFxVolume == 1){
			ChangeState ("Sound","On");
		} else{
			ChangeState("Sound","Off");
		}
		if(SoundManager.managerSoundVolume == 1){
			ChangeState ("FX","On");
		} else {
			ChangeState("FX","Off");
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.touchCount > 0){

			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit)) {
				// Touches are raycast every frame, but a toggle flips only on the frame the touch
				// ends.
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					Debug.Log(hit.collider.name);
					if(hit.collider.name == "Sound"){
						if(SoundManager.managerFxVolume == 1){
							SoundManager.managerFxVolume = 0;
							ChangeState ("Sound","Off");
						} else {
							SoundManager.managerFxVolume = 1;
							ChangeState ("Sound","On");
						} 
					}
					
					if(hit.collider.name == "FX"){
						if(SoundManager.managerSoundVolume == 1){
							SoundManager.managerSoundVolume = 0;
							ChangeState ("FX","Off");
						} else {
							SoundManager.managerSoundVolume = 1;
							ChangeState ("FX","On");
						}
					}
					
					if(hit.collider.name == "X"){
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1);
						Debug.Log("Back");

						ProjectReferenceClass.AssetsLoaderRef.StartTweens("popupClose");

						if(ProjectReferenceClass.GameManagerReference.onPause){
							GameObject.Find("Pause(Clone)").GetComponent<PauseManager>().ActivateGameObjects();
						}
					}

				}
			}
		}
	}
	
	/// <summary>
	/// Needs an active object with this name in the scene. Only the child named name + state, such
	/// as "SoundOff", is activated, and every other child is hidden.
	/// </summary>
	void ChangeState(string name, string state = "On/Off"){
		
		GameObject toggle = GameObject.Find(name);
		
		for(int i=0; i < toggle.transform.childCount; i++){
			if (toggle.transform.GetChild(i).name == name + state){
				toggle.transform.GetChild(i).gameObject.SetActive(true);
			} else {
				toggle.transform.GetChild(i).gameObject.SetActive(false);
			}
		}   
	}

}

/*
 * When the first touch ends over a collider named X, plays the button sound and starts the
 * popupClose tweens directly instead of loading an interface.
 */
using UnityEngine;

public class HowToPlayManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0)				 
		{
			RaycastHit hit;
			Ray ray=ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			if(Physics.Raycast(ray,out hit))			     
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(hit.collider.name=="X")
					{
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1,false);
						ProjectReferenceClass.AssetsLoaderRef.StartTweens("popupClose");
						// While paused, the Pause screen's PauseManager restores its objects;
						// Pause(Clone) must exist here or Find returns null.
						if(ProjectReferenceClass.GameManagerReference.onPause)
						{
							GameObject.Find("Pause(Clone)").GetComponent<PauseManager>().ActivateGameObjects();
						}
					}
				}
			}
		}
	}
}

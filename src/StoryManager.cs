/*
 * Closes the story popup. When a touch ends on a raycast hit of a collider named "X", it plays the
 * button sound and starts the "popupClose" tweens.
 */
using UnityEngine;

public class StoryManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.touchCount > 0){
			
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit)) {
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					if(hit.collider.name == "X"){
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1);
						ProjectReferenceClass.AssetsLoaderRef.StartTweens("popupClose");
					}
				}
			}
		}
	}
}

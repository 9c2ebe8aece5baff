/*
 * When the first touch ends over a collider named X, plays the button sound and loads the Options
 * interface with the popupClose move type.
 */
using UnityEngine;

public class HighScoreManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0)				 
		{
			RaycastHit hit;
			Ray ray=ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			// Only touch zero is raycast from the main camera; a miss does nothing.
			if(Physics.Raycast(ray,out hit))			     
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(hit.collider.name=="X")
					{
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1,false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("Options","popupClose");
					}
				}
			}
		}
	}
}

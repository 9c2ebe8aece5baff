/*
 * Waits for a tap that lands on any collider on the end screen, then counts down and loads the
 * main menu through GameManager. The LordAneUFOHolder object is removed on every frame in which it
 * exists.
 */
using UnityEngine;

public class ReturnToMenuFromEndScreen : MonoBehaviour {

	// Use this for initialization
	float returnToMenuTimer;
	bool requestGoToMenu;
	void Start () {
		// The countdown takes 0.1 per Update rather than per second, so the menu loads about 100
		// frames after the tap.
		returnToMenuTimer = 10;
		requestGoToMenu = false;
	}
	
	// Update is called once per frame
	void Update () {

		// Only the first touch counts, and only once the raycast hits something and that touch is
		// in its Ended phase.
		if (Input.touchCount > 0)       
        {
            RaycastHit hit;
            Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit))
            {
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					requestGoToMenu = true;
				}
            }
        }

		if(GameObject.Find("LordAneUFOHolder") != null)
		Destroy(GameObject.Find("LordAneUFOHolder"));

		if(requestGoToMenu){
			
			if(GameObject.Find("Bg_TapToContinue") != null)
			Destroy(GameObject.Find("Bg_TapToContinue"));

			returnToMenuTimer-= 0.1f;

			// The menu also loads only while no MainMenu object exists. The Ending object is
			// marked as the current interface first, and the request is cleared so the load runs
			// once.
			if(returnToMenuTimer < 0 && GameObject.Find("MainMenu") == null)
			{
				ProjectReferenceClass.GameManagerReference.currentLoadedInterface = GameObject.Find("Ending");
				ProjectReferenceClass.GameManagerReference.LoadInterface("MainMenu","menu");
				requestGoToMenu = false;
			}
			 
		}
	}
}

/*
 * Handles taps on the options screen by raycasting from the first touch and acting when that touch
 * ends over a collider named after a button. Each button plays the press sound, then either opens
 * another interface through GameManager's LoadInterface or, on iPhone, shows the achievement or
 * leaderboard screen.
 */
using UnityEngine;


public class OptionsManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {



		
		// Only the first touch is read; any further fingers are ignored.
		if (Input.touchCount > 0)
		{
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position); 
			
			if (Physics.Raycast (ray, out hit))
			{
				// Because it acts only on TouchPhase.Ended, a press fires once, when the finger
				// lifts over the button.
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{

					if(hit.collider.name == "BackButton")
					{ 		
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("MainMenu","back");
					}

					if(hit.collider.name == "CreditsButton")
					{ 		
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("Credits","popupOpen");
					}

					if(hit.collider.name == "SoundFXButton")
					{ 		
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("SoundFX","popupOpen");
					}

					if(hit.collider.name == "CollectionButton")
					{ 		
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);

						if(ProjectReferenceClass.GameManagerReference.isIphone == true)
						{
							// Initialize runs before the screen is shown, on every tap; off iPhone
							// only the sound plays.
							ProjectReferenceClass.GameManagerReference.gcSingleton.Initialize();
							ProjectReferenceClass.GameManagerReference.gcSingleton.ShowAchievementUI();
						}

					}

					if(hit.collider.name == "HighScoreButton")
					{
						
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);

						if(ProjectReferenceClass.GameManagerReference.isIphone == true)
						{
							ProjectReferenceClass.GameManagerReference.gcSingleton.Initialize();
							ProjectReferenceClass.GameManagerReference.gcSingleton.ShowLeaderboardUI();
						}
					}

					if(hit.collider.name == "HowToPlayButton")
					{

						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);

						// The how-to-play popup has separate iPad and iPhone variants, and a
						// variant is loaded only when it is not already in the scene, so repeated
						// taps don't stack copies.
						if(ProjectReferenceClass.deviceType.Contains("iPad"))
						{
							if(GameObject.Find("HowToPlay_iPad") == null)
							{
								ProjectReferenceClass.GameManagerReference.LoadInterface("HowToPlay_iPad","popupOpen");
							}
						}
						else
						{
							if(GameObject.Find("HowToPlay_iPhone") == null)
							{
								ProjectReferenceClass.GameManagerReference.LoadInterface("HowToPlay_iPhone","popupOpen");
							}
						}
			     }

					if(hit.collider.name == "StoryButton")
					{ 		
					
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("Story","popupOpen");
					}





				}//End touch phase ended
			}
		}
	}//End update
	
	
}

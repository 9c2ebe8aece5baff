/*
 * Runs the touch pause popup shown during a level. It closes itself and restores Time.timeScale
 * when the main game holder disappears or the game-over animation appears, and it handles taps on
 * its Continue, How To Play, Sound/FX, Level_Select and MainMenu buttons. Opening a popup from it
 * disables its own button colliders through DeactivateColliders, so taps don't reach it beneath
 * the popup, and ActivateGameObjects turns them back on. Leaving for the level select or the main
 * menu runs the same teardown of game state, differing only in which interface is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseManager : MonoBehaviour {

	/// <summary>
	/// Filled by DeactivateColliders and null until that has run, so ActivateGameObjects must not
	/// be called before it.
	/// </summary>
	List<GameObject> deactivatedGameObjects;
	
	// Use this for initialization
	void Start () {
		
		// Registers this popup as the loaded interface only when none is set, leaving any existing
		// one in place.
		if(ProjectReferenceClass.GameManagerReference.currentLoadedInterface == null)
		{
			ProjectReferenceClass.GameManagerReference.currentLoadedInterface = gameObject;
		}
		
	}
	
	// Update is called once per frame
	void Update () {


		if(GameObject.Find("MainGameHolder")==null )
		{
			// Destroy takes effect at the end of the frame, so the rest of Update still runs this
			// frame.
			Destroy(gameObject);
			Time.timeScale = 1;
		}

		if(GameObject.Find("GameOverAnimation(Clone)") != null)
		{
			Destroy(gameObject);
			Time.timeScale = 1;
		}


		if (Input.touchCount > 0)
		{
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position); 
			
			if (Physics.Raycast (ray, out hit))
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(hit.collider.name == "Continue")
					{ 
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						// Continue clears both pause flags and has GameManager reactivate its
						// objects before time resumes.
						Destroy(gameObject);
						ProjectReferenceClass.GameManagerReference.gamePaused=false;
						ProjectReferenceClass.GameManagerReference.onPause=false;
						ProjectReferenceClass.GameManagerReference.ActivateGameObjects();
						Time.timeScale =1;
					}

					if(hit.collider.name == "How_To_Play")
					{ 		


						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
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

						DeactivateColliders();
					}

					if(hit.collider.name == "Sound/FX")
					{ 		
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("SoundFX","popupOpen");
						DeactivateColliders();
					}
					
					//LevelSelect BUTTON
					if(hit.collider.name == "Level_Select")
					{
						// Equipped items are credited back before the level state is torn down.
						ResetOwnedItems();

						ProjectReferenceClass.EnemyManagerRef.bossIsActive = false;
						ProjectReferenceClass.bossInitialAnimationComplete = false;

						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("LevelSelect","menu");	
						ProjectReferenceClass.GameManagerReference.gamePaused=false;
						ProjectReferenceClass.GameManagerReference.onPause=false;
						ProjectReferenceClass.showMenu = true;

						// Time is restarted, and sounds, scheduled Invoke calls on the enemy and
						// score managers, the block lock and pending events are all stopped, so
						// nothing from the level carries into the menu.
						Time.timeScale =1;
						
						ProjectReferenceClass.SoundManagerRef.StopAllSounds();
						ProjectReferenceClass.EnemyManagerRef.CancelInvoke();
						
						ProjectReferenceClass.ScoreManagerRef.CancelInvoke();
						
						
						ProjectReferenceClass.GameManagerReference.DeactivateScripts();
						
						//Disable blocklock
						ProjectReferenceClass.BlockLockManagerRef.blockLockCanBeTriggerd = false;
						//Reset eventManager and eventInProgress flag
						ProjectReferenceClass.eventInProgress = false;
						ProjectReferenceClass.eventIsPending = false;
						GameObject.Find("ScriptsHolder").GetComponent<EventManager>().ResetVars();
						


					}	
					
					//MainMenu BUTTON
					if(hit.collider.name == "MainMenu")
					{


						ResetOwnedItems();
						
						ProjectReferenceClass.EnemyManagerRef.bossIsActive = false;
						ProjectReferenceClass.bossInitialAnimationComplete = false;

						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed", 1.0f, false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("MainMenu","menu");
						ProjectReferenceClass.GameManagerReference.gamePaused=false;
						ProjectReferenceClass.GameManagerReference.onPause=false;
						ProjectReferenceClass.showMenu = true;

						Time.timeScale =1;
						ProjectReferenceClass.SoundManagerRef.StopAllSounds();
						ProjectReferenceClass.EnemyManagerRef.CancelInvoke();
						
						ProjectReferenceClass.ScoreManagerRef.CancelInvoke();
						
						
						ProjectReferenceClass.GameManagerReference.DeactivateScripts();
						
						//Disable blocklock
						ProjectReferenceClass.BlockLockManagerRef.blockLockCanBeTriggerd = false;
						//Reset eventManager and eventInProgress flag
						ProjectReferenceClass.eventInProgress = false;
						ProjectReferenceClass.eventIsPending = false;
						GameObject.Find("ScriptsHolder").GetComponent<EventManager>().ResetVars();

					}	
				}//End touch phase ended
			}
		}
	}//End update

	/// <summary>
	/// An equipped mega battery adds one to the owned count, and then the saved-property list is
	/// written through CustomizationInterfaceManager.
	/// </summary>
	void ResetOwnedItems()
	{
		if(ProjectReferenceClass.megaBeteryEquiped)
		{
			ProjectReferenceClass.megaBeteryOwned++;
		}
		
		GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().UpdateSavedObjects(ProjectReferenceClass.SavedPropertiesList);
	}

	/// <summary>
	/// Builds a new list on every call, holding the three buttons whose colliders are turned off.
	/// </summary>
	void DeactivateColliders()
	{
		deactivatedGameObjects = new List<GameObject>();
		deactivatedGameObjects.Add(GameObject.Find("Continue"));
		deactivatedGameObjects.Add(GameObject.Find("How_To_Play"));
		// GameObject.Find reads the '/' of "Sound/FX" as a path, so that button is looked up by its own name.
		deactivatedGameObjects.Add(System.Array.Find(GetComponentsInChildren<Collider>(), button => button.name == "Sound/FX").gameObject);
		

		//Iterate
		for(int i =0; i<deactivatedGameObjects.Count;i++)
		{
			deactivatedGameObjects[i].GetComponent<Collider>().enabled = false;
		}
	}

	/// <summary>
	/// Re-enables every collider in the list and then empties it, so a second call does nothing.
	/// </summary>
	public void ActivateGameObjects()
	{
		//Iterate
		for(int i =0; i<deactivatedGameObjects.Count;i++)
		{
			deactivatedGameObjects[i].GetComponent<Collider>().enabled = true;
		}

		deactivatedGameObjects.Clear();
	}


}

/*
 * Swaps menu interfaces and popups by loading prefabs from Resources and sliding or scaling them
 * in with tweens. LoadNewPrefab creates the prefab and places it just off screen, or at zero
 * scale, according to a moveType string. It then calls StartTweens, which moves the new object in
 * and the current one out, passing completion callbacks by name. NewInterfaceLoaded and
 * NewPopupLoaded make loadingPrefab the current interface or popup and release the blocker.
 * LoadGame builds the game holder separately. Only one load should be in flight at a time, because
 * loadingPrefab holds a single pending object.
 */
using UnityEngine;

public class AssetsLoader : MonoBehaviour {
	
	private GameObject loadingPrefab;
	private Vector3 initialScale;
	public bool loadingComplete;
	/// <summary>
	/// World-space gap beyond the screen edge where incoming and outgoing interfaces sit; Start
	/// sets it to 4.5.
	/// </summary>
	private float newInterfaceDistance;

	// Use this for initialization
	void Start () 
	{
		loadingComplete = false;	
		newInterfaceDistance = 4.5f;
	}

	public void LoadGame()
	{
		// The holder is renamed so that later GameObject.Find("MainGameHolder") calls, in
		// StartTweens and MainMenuPressed, can locate it.
		loadingPrefab = Instantiate(Resources.Load("MainGameHolder")) as GameObject;
		loadingPrefab.name = "MainGameHolder";
		Destroy(GameObject.Find("LevelSelect"));
		// The buttons for equipment the player lacks are removed from the freshly created holder.
		if (!ProjectReferenceClass.visorEquiped)
		{
			Destroy(GameObject.Find("VisorButton"));
		}
		if (!ProjectReferenceClass.laserEquiped)
		{
			Destroy(GameObject.Find("LaserButton"));
		}
		if (!ProjectReferenceClass.fanEquiped)
		{
			Destroy(GameObject.Find("FanButton"));
		}
		ProjectReferenceClass.CustomVariablesRef.UpdateLevelBasedVars();

		loadingComplete = true;
	}

	/// <summary>
	/// A moveType that matches none of the names below, including this default, leaves the prefab
	/// where it was created and starts no tween.
	/// </summary>
	public void LoadNewPrefab(string name, string moveType = "[normal][back][popup]")
	{
		// Frees assets left unreferenced by earlier interfaces before loading the next one.
		Resources.UnloadUnusedAssets();
		Vector3 screenEdge= new Vector3();
		loadingPrefab = Instantiate(Resources.Load("Interfaces/"+name)) as GameObject;
		loadingPrefab.name = name;
		// Recorded before any popupOpen zero-scaling, so StartTweens can grow the popup back to
		// its authored size.
		initialScale = loadingPrefab.transform.localScale;
		//move new interface
		if(moveType == "normal")
		{
			// Finds the world point of the right screen edge, at mid-height, 23 units from the
			// camera. Screen.height/2 uses integer division. The new interface then waits 4.5
			// units past that edge.
			screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/2, 23.0f));
			loadingPrefab.transform.position = new Vector3(screenEdge.x+newInterfaceDistance, screenEdge.y, screenEdge.z); 
		}
		if(moveType == "back")
		{
			screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));
			// Backward moves bring the new interface in from the left side instead.
			loadingPrefab.transform.position = new Vector3(screenEdge.x-newInterfaceDistance, screenEdge.y, screenEdge.z); 
		}
		if(moveType == "backSelect")
		{
			screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));
			loadingPrefab.transform.position = new Vector3(screenEdge.x-newInterfaceDistance, screenEdge.y, screenEdge.z); 
		}
		if(moveType == "popupOpen")
		{
			// The popup starts invisible at zero scale and the popupOpen tween grows it.
			loadingPrefab.transform.localScale = new Vector3(0, 0, 0); 
		}
		if (moveType == "popupClose") {	
			screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));	
			// Places the object half its x-scale past the left edge.
			loadingPrefab.transform.position = new Vector3(screenEdge.x-loadingPrefab.transform.localScale.x/2, screenEdge.y, screenEdge.z); 	
					}
		//move from menu to game
		if(moveType == "menu")
		{
			screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));
			loadingPrefab.transform.position = new Vector3(screenEdge.x-newInterfaceDistance, screenEdge.y, screenEdge.z);
		}
		//move from worldmap to game
		if(moveType == "levelSelect")
		{
			screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));
			loadingPrefab.transform.position = new Vector3(screenEdge.x-newInterfaceDistance, screenEdge.y, screenEdge.z);
		}
		StartTweens(moveType);
	}

	public void StartTweens(string moveType)
	{
		//end position
		if(moveType == "normal")
		{
			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));
			// The incoming interface slides to the world origin in 0.5 s while the current one
			// exits 4.5 units past the left edge. Both use ease-in-cubic, and each names its own
			// completion callback.
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", loadingPrefab, 0.0f, 0.0f, 0.0f, 0.5f, iTween.EaseType.easeInCubic.ToString(), "InterfaceLoaded", 0.0f, string.Empty);
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", ProjectReferenceClass.GameManagerReference.currentLoadedInterface, screenEdge.x-newInterfaceDistance, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
		}

		if(moveType == "back")
		{
			// For back moves the edge is sampled on the right, so the current interface leaves the
			// opposite way from the one the new one enters.
			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/2, 23.0f));
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", loadingPrefab, 0.0f, 0.0f, 0.0f, 0.5f, iTween.EaseType.easeInCubic.ToString(), "InterfaceLoaded", 0.0f, string.Empty);
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", ProjectReferenceClass.GameManagerReference.currentLoadedInterface, screenEdge.x+newInterfaceDistance, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
		}
		if(moveType == "backSelect")
		{
			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/2, 23.0f));
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", loadingPrefab, 0.0f, 0.0f, 0.0f, 0.5f, iTween.EaseType.easeInCubic.ToString(), "InterfaceLoaded", 0.0f, string.Empty);
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", ProjectReferenceClass.GameManagerReference.currentLoadedInterface, screenEdge.x+newInterfaceDistance, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
		}
		if(moveType == "popupClose")
		{
			//fade bg out
			ProjectReferenceClass.CustomTweenRef.CustomFadeType("FadeTo", GameObject.Find("BlackBg"), 0.0f, 0.2f, iTween.EaseType.easeInCubic.ToString(), "DestroyBlackBg", 0.0f, string.Empty);

			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/2, 23.0f));
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("ScaleTo", ProjectReferenceClass.GameManagerReference.currentLoadedPopup, 0.0f, 0.0f, 0.0f, 0.2f, iTween.EaseType.easeInCubic.ToString(), "PopupClosed", 0.0f, string.Empty);
		}
		if(moveType == "popupOpen")
		{
			// A new backdrop is created on each open and fades to 0.7 alpha. The name "BlackBg" is
			// what popupClose and DestroyBlackBg look it up by.
			GameObject blackBg = Instantiate(Resources.Load("BlackBg")) as GameObject;
			blackBg.name = "BlackBg";

			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height/2, 23.0f));
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("ScaleTo", loadingPrefab, initialScale.x, initialScale.y, initialScale.z, 0.3f, iTween.EaseType.easeInCubic.ToString(), "PopupLoaded", 0.0f, string.Empty);
			ProjectReferenceClass.CustomTweenRef.CustomFadeType("FadeTo", blackBg, 0.7f, 0.3f, "linear", "OnCompleteTween", 0.0f, string.Empty);
		}
		if(moveType == "menu")
		{
			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/2, 23.0f));
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", loadingPrefab, 0.0f, 0.0f, 0.0f, 0.5f, iTween.EaseType.easeInCubic.ToString(), "InterfaceLoaded", 0.0f, string.Empty);
			// Going to the menu moves three objects: the new interface to the origin, the current
			// one half its width past the right edge, and the game holder 4.5 units past it.
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", ProjectReferenceClass.GameManagerReference.currentLoadedInterface, screenEdge.x+ProjectReferenceClass.GameManagerReference.currentLoadedInterface.transform.localScale.x/2, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", GameObject.Find("MainGameHolder"), screenEdge.x+newInterfaceDistance, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "MainMenuPresssed", 0.0f, string.Empty);
		}
		//from level select
		if(moveType == "levelSelect")
		{
			Vector3 screenEdge = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height/2, 23.0f));
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", loadingPrefab, 0.0f, 0.0f, 0.0f, 0.5f, iTween.EaseType.easeInCubic.ToString(), "InterfaceLoaded", 0.0f, string.Empty);
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", ProjectReferenceClass.GameManagerReference.currentLoadedInterface, screenEdge.x+newInterfaceDistance, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
			// Here the game holder is pushed a full interface x-scale past the right edge.
			ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", GameObject.Find("MainGameHolder"), screenEdge.x+ProjectReferenceClass.GameManagerReference.currentLoadedInterface.transform.localScale.x, screenEdge.y, screenEdge.z, 0.5f, iTween.EaseType.easeInCubic.ToString(), "MainMenuPresssed", 0.0f, string.Empty);
		}
		if(moveType == "gameOver")
		{
			// Game over runs no tween and only releases the blocker.
			ProjectReferenceClass.BlockerManagerRef.DeactivateBlocker();
		}
	}
	//new interface
	public void NewInterfaceLoaded()
	{
		// The old interface is destroyed before the reference is replaced; doing it in the other
		// order would destroy the new one.
		Destroy(ProjectReferenceClass.GameManagerReference.currentLoadedInterface);
		ProjectReferenceClass.GameManagerReference.currentLoadedInterface = loadingPrefab;
		ProjectReferenceClass.BlockerManagerRef.DeactivateBlocker();
	}
	//new popup
	public void NewPopupLoaded()
	{
		// The popup is only recorded here, nothing is destroyed; PopupClosed removes it later.
		ProjectReferenceClass.GameManagerReference.currentLoadedPopup = loadingPrefab;
		ProjectReferenceClass.BlockerManagerRef.DeactivateBlocker();
	}
	//destroy interface
	public void MainMenuPressed()
	{
		// Found by the name LoadGame gave it.
		Destroy(GameObject.Find("MainGameHolder"));
	}
	//destroy popup
	internal void PopupClosed()
	{
		Destroy(ProjectReferenceClass.GameManagerReference.currentLoadedPopup);
	}
	//destroy blackbg
	internal void DestroyBlackBg()
	{
		Destroy(GameObject.Find("BlackBg"));
	}

	void OnGUI() {
		GUI.Label(new Rect(-9999,-9999, 100, 100), ""+System.GC.GetTotalMemory(false));
	}
}

/*
 * Runs a level-select carousel of three panels (left, centre and right) that show the previous,
 * current and next of 31 levels, wrapping from 31 to 1 and back. Update first caches the panel
 * objects, then fills their textures once through PopulateLevel_BG_Textures, which records the
 * level in ProjectReferenceClass and calls ChangeLevel to overlay locked art, title and icon. A
 * touch on a panel starts a drag. Releasing the centre panel more than 4.2 units off centre calls
 * IncrementLevel or DecrementLevel, and ResetLevel_BG_Positions then eases the panels back. Button
 * taps switch interfaces or start the chosen level, and a timer also starts a playable level on
 * its own after three seconds.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour {
	/// <summary>
	/// Set after the timed start in Update has run, so that start happens only once in the lifetime
	/// of this component.
	/// </summary>
	private bool PCProtoStartGameDone;

	public GameObject loadingScreenReference;
	private bool initialCurrentLevelSet;
	private bool thisReferenceDone;
	/// <summary>
	/// Set by a level change and cleared when the panels settle; while it is set, dragging stops
	/// and no further change can fire, so one release moves at most one level.
	/// </summary>
	private bool bgResetrequired;
	private int nrLevels;
	private int currentLevel;

	/// <summary>
	/// Start sets this to 0.2, replacing any Inspector value; each frame, a returning panel covers
	/// this fraction of its remaining distance.
	/// </summary>
	public float lerpTime;

	GameObject selectedDragGameObject;
	GameObject levelBG_1_Reference;
	GameObject levelBG_2_Reference;
	GameObject levelBG_3_Reference;

	Vector3 mousePos;
	/// <summary>
	/// Offset from the grabbed panel's origin to the touch point, subtracted while dragging so the
	/// panel does not jump under the finger.
	/// </summary>
	Vector3 hitPointSelectedObj;

	bool soundStarted;
	int nrOfLevels;
	/// <summary>
	/// Theme names used as resource paths under Textures/LevelSelect, with "_Locked" added for
	/// locked art; entry N serves level N, with three levels per theme.
	/// </summary>
	string[] textureName = {string.Empty,
		"Grass",
		"Grass",
		"Grass",
		"Jungle",
		"Jungle",
		"Jungle",
		"Forest",
		"Forest",
		"Forest",
		"Desert",
		"Desert",
		"Desert",
		"City",
		"City",
		"City",
		"Swamp",
		"Swamp",
		"Swamp",
		"Vulcano",
		"Vulcano",
		"Vulcano",
		"Ice",
		"Ice",
		"Ice",
		"Clouds",
		"Clouds",
		"Clouds",
		"Space",
		"Space",
		"Space",
		"Empty Space"};

	GameObject levelNameTextRef;
	Vector2 initialPoz;
	GameObject levelBGCenterRef;
	GameObject titleNameRef;
	GameObject iconImageRef;

	float startNewLevelTImerContor;

	// Use this for initialization
	void Start () {
		nrOfLevels = 31;

		levelNameTextRef = GameObject.Find("LevelName");
		levelNameTextRef.GetComponent<TextMesh>().text = "Level " + ProjectReferenceClass.currentLevel.ToString();

		levelBGCenterRef = GameObject.Find ("Level_BG_Center");

		thisReferenceDone = false;
		initialCurrentLevelSet = false;
		bgResetrequired = false;
		nrLevels = 31; //max levels
		currentLevel = ProjectReferenceClass.currentLevel;
		lerpTime = 0.2f;
		PCProtoStartGameDone = false;
		soundStarted = false;
		startNewLevelTImerContor = 3.0f;
	}

	/// <summary>
	/// Overlays lock state after PopulateLevel_BG_Textures has set the normal art, reading
	/// ProjectReferenceClass.currentLevel, which that caller has just made equal to currentLevel. A
	/// level is open when playableLevels is at least its number: with playableLevels 4 at level 4,
	/// the centre keeps its art with title and icon, left level 3 stays open and right level 5 gets
	/// Jungle_Locked.
	/// </summary>
	void ChangeLevel(){
		//update images
		if(ProjectReferenceClass.playableLevels >= ProjectReferenceClass.currentLevel){
		Texture2D h_titleName = Resources.Load("Textures/LevelSelect/Stupid_Stones-Level_" + ProjectReferenceClass.currentLevel.ToString() + "_text") as Texture2D;
		Texture2D h_IconImage = Resources.Load("Textures/LevelSelect/Stupid_Stones-Level_" + ProjectReferenceClass.currentLevel.ToString() + "_icon") as Texture2D;

		if(h_IconImage != null){
			iconImageRef.SetActive(true);
			iconImageRef.GetComponent<Renderer>().material.mainTexture = h_IconImage;
		}else{
			iconImageRef.SetActive(false);
		}
		
		if(h_titleName != null){
			titleNameRef.SetActive(true);
			titleNameRef.GetComponent<Renderer>().material.mainTexture = h_titleName;
		}else{
			titleNameRef.SetActive(false);
		}
		}else{
			titleNameRef.SetActive(false);
			iconImageRef.SetActive(false);
			levelBGCenterRef.GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[ProjectReferenceClass.currentLevel] + "_Locked") as Texture2D;
		}


		//internal scripts
		//LEFT IMAGE
		int indexLeftLevel;

		//blocam imaginea anterioara daca e cazul
		if(ProjectReferenceClass.currentLevel-1 == 0){
			indexLeftLevel = nrLevels;
		}else{
			indexLeftLevel = ProjectReferenceClass.currentLevel-1;
		}
		// The test uses the wrapped index, so at level 1 the left panel locks when level 31 is not
		// playable.
		if(ProjectReferenceClass.playableLevels < indexLeftLevel){
			if(currentLevel != 1){
				levelBG_1_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[ProjectReferenceClass.currentLevel-1] + "_Locked") as Texture2D;
			}else{
				levelBG_1_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[nrLevels] + "_Locked") as Texture2D;
			}
		}
		
		//blocam imaginea urmatoare daca e cazul
		//RIGHT IMAGE
		int indexRightLevel;
		
		if(ProjectReferenceClass.currentLevel+1 > nrLevels){
			indexRightLevel = 1;
		}else{
			indexRightLevel = ProjectReferenceClass.currentLevel + 1;
		}

		// At the last level the right panel is not locked here and keeps the level 1 art from
		// PopulateLevel_BG_Textures.
		if(ProjectReferenceClass.playableLevels < indexRightLevel && currentLevel != nrLevels){
			levelBG_3_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[ProjectReferenceClass.currentLevel+1] + "_Locked") as Texture2D;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Once only: the menu loop is requested when there is no loop source, no clip, or a clip
		// with another name, and fxAudioSource is then cleared.
		if(!soundStarted){
			if(GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource == null){ProjectReferenceClass.SoundManagerRef.AddLoopSound("New menu music",true,1.0f,true);}
			if(GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip == null){ProjectReferenceClass.SoundManagerRef.AddLoopSound("New menu music",true,1.0f,true);}
			if(GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip != null && GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip.name != "New menu music" ){ProjectReferenceClass.SoundManagerRef.AddLoopSound("New menu music",true,1.0f,true);}
			GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().fxAudioSource = null;
			soundStarted = true;
		}

		// Any TutorialScript on this object blocks grabbing and button taps, but not a drag
		// already held or the timed start.
		TutorialScript[] TutorialScriptMultipleRef = gameObject.transform.GetComponents<TutorialScript>();

		// Carousel work runs only while this object is exactly at x 0; the first such frame only
		// caches the objects, and the next one fills the textures.
		if(gameObject.transform.position.x == 0){
				if(!thisReferenceDone){
					levelBG_1_Reference = GameObject.Find ("Level_BG_Left");
					levelBG_2_Reference = GameObject.Find ("Level_BG_Center");
					levelBG_3_Reference = GameObject.Find ("Level_BG_Right");
					iconImageRef = GameObject.Find("Title_Name_Icon");
					titleNameRef = GameObject.Find ("Title_Name");
					thisReferenceDone = true;
				}else{
			if(!initialCurrentLevelSet){
				PopulateLevel_BG_Textures();
				initialCurrentLevelSet = true;
			}

			if(Input.touchCount > 0){
				RaycastHit hit;
				Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
				if(Physics.Raycast(ray,out hit)){

					mousePos = new Vector3(hit.point.x, 0.8f, hit.point.z);
				
					if( Input.GetTouch(0).phase == TouchPhase.Began && TutorialScriptMultipleRef.Length == 0){
						// All three panels can be grabbed, but the release test below checks only
						// the centre panel, so only a centre drag changes level.
						if(hit.collider.name.Contains ("Level_BG")){
							hitPointSelectedObj = hit.point-hit.collider.transform.position;
							selectedDragGameObject = hit.collider.gameObject;
						}
					}
					
					if(Input.GetTouch(0).phase == TouchPhase.Ended && TutorialScriptMultipleRef.Length == 0){
						if(hit.collider.name == "MainMenu"){
							ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
							ProjectReferenceClass.GameManagerReference.LoadInterface("MainMenu","back");
						}

						if(hit.collider.name == "Shop"){
							ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
							ProjectReferenceClass.GameManagerReference.LoadInterface("Shop","normal");
						}
						
						if(hit.collider.name == "Equip"){
							ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
							ProjectReferenceClass.GameManagerReference.LoadInterface("Options","normal");
						}
						
						if(hit.collider.name == "StartGame" && ProjectReferenceClass.playableLevels >= ProjectReferenceClass.currentLevel ){
							Debug.Log("StartGame LVL 1 -> " + hit.collider.name);

							// A loading screen is made only if a prefab is set and no
							// "LoadingScreen(Clone)" instance exists yet.
							if (loadingScreenReference != null && GameObject.Find ("LoadingScreen(Clone)")==null){
								Instantiate (loadingScreenReference);
							}

							UpdateOwnedItems();
							ProjectReferenceClass.currentLevel = currentLevel;
							ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
							GameObject.Find ("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().ReadCustomizationXML();
							GameObject.Find ("ScriptsHolder").GetComponent<DemoTitleScreen>().enabled = false;
							GameObject.Find ("ScriptsHolder").GetComponent<DemoTitleScreen>().StartScreen_Ref.SetActive(false);
							ProjectReferenceClass.GameManagerReference.StartGame();
							ProjectReferenceClass.playerManagerRef.ChangePlayerColor();
						}
					}
				}
			}

			if(selectedDragGameObject != null && !bgResetrequired && Input.GetButton("Fire1")){
				Vector3 dragPos = mousePos-hitPointSelectedObj;
				selectedDragGameObject.transform.position = new Vector3(dragPos.x, 0.8f, -0.01f);


				KeepBGLevelsInLine();
			}

			// Once the touch is lifted the drag ends: a centre panel released past its neighbour's place
			// moves to that level, and the panels ease back each frame until ResetLevel_BG_Positions
			// clears the drag.
			if(selectedDragGameObject != null && !Input.GetButton("Fire1")){
				// Past -4.2, the left panel's home, the centre shows the next level; past 4.2 it
				// shows the previous one.
				if(!bgResetrequired && levelBG_2_Reference.transform.position.x < -4.2f){IncrementLevel();}
				if(!bgResetrequired && levelBG_2_Reference.transform.position.x > 4.2f){DecrementLevel();}
				ResetLevel_BG_Positions();
			}
				}
		}

		//pc build
		startNewLevelTImerContor -= Time.deltaTime;
		// Frame time counts down whether or not the carousel is active; after three seconds the
		// current level starts once without a tap, provided it is playable.
		if(startNewLevelTImerContor < 0 && !PCProtoStartGameDone && ProjectReferenceClass.playableLevels >= ProjectReferenceClass.currentLevel){
			Debug.Log("StartGame LVL  -> " + ProjectReferenceClass.currentLevel);
			UpdateOwnedItems();
			ProjectReferenceClass.currentLevel = currentLevel;
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
			GameObject.Find ("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().ReadCustomizationXML();
			GameObject.Find ("ScriptsHolder").GetComponent<DemoTitleScreen>().enabled = false;
			GameObject.Find ("ScriptsHolder").GetComponent<DemoTitleScreen>().StartScreen_Ref.SetActive(false);
			ProjectReferenceClass.GameManagerReference.StartGame();
			ProjectReferenceClass.playerManagerRef.ChangePlayerColor();

			PCProtoStartGameDone = true;
			startNewLevelTImerContor = 3.0f;
			GameObject.Find ("ScriptsHolder").GetComponent<ResolutionManager>().setOnce = false;
			if(GameObject.Find ("LevelComplete")!=null){
				Destroy(GameObject.Find ("LevelComplete"));
			}
		}
	}

	/// <summary>
	/// Wraps 31 to 1: the else branch gives 0, and the next line turns that into 1.
	/// </summary>
	void IncrementLevel(){
		if(currentLevel < nrLevels){
			currentLevel++;
		}else{
			currentLevel = 0;
		}

		if(currentLevel == 0){currentLevel = 1;}
		PopulateLevel_BG_Textures();
		bgResetrequired = true;
	}

	/// <summary>
	/// Wraps 1 to 31: 1 becomes 0, and the next line turns 0 into nrLevels.
	/// </summary>
	void DecrementLevel(){
		if(currentLevel > 0){
			currentLevel--;
		}else{
			currentLevel = nrLevels;
		}

		if(currentLevel == 0){currentLevel = nrLevels;}
		PopulateLevel_BG_Textures();
		bgResetrequired = true;
	}

	/// <summary>
	/// Called every frame after release until it clears the drag. From 4.2, the centre moves 0.2 of
	/// the way home per frame and is within 0.1 of 0 after 17 frames (4.2 × 0.8^17 ≈ 0.095), when
	/// all three panels snap home. A dragged side panel leaves the centre at 0, so the first call
	/// snaps at once.
	/// </summary>
	void ResetLevel_BG_Positions(){
		if(selectedDragGameObject != null){
		KeepBGLevelsInLine();
		}

		levelBG_1_Reference.transform.position = Vector3.Lerp(levelBG_1_Reference.transform.position, new Vector3(-4.2f,0.8f,-0.01f), lerpTime);
		levelBG_2_Reference.transform.position = Vector3.Lerp(levelBG_2_Reference.transform.position, new Vector3(0,0.8f,-0.01f), lerpTime);

		if(levelBG_2_Reference.transform.position.x < 0.1f){
			if(levelBG_2_Reference.transform.position.x > -0.1f){
				levelBG_1_Reference.transform.position = new Vector3(-4.2f,0.8f,-0.01f);
				levelBG_2_Reference.transform.position = new Vector3(0,0.8f,-0.01f);
				levelBG_3_Reference.transform.position = new Vector3(4.2f,0.8f,-0.01f);



				selectedDragGameObject = null;
				bgResetrequired = false;

			}
		}

		levelBG_3_Reference.transform.position = Vector3.Lerp(levelBG_3_Reference.transform.position, new Vector3(4.2f,0.8f,-0.01f), lerpTime);
	}

	/// <summary>
	/// Loads the normal theme art for the current level and its wrapped neighbours, then calls
	/// ChangeLevel last so that its locked textures replace these.
	/// </summary>
	void PopulateLevel_BG_Textures(){
		ProjectReferenceClass.currentLevel = currentLevel;

		if(currentLevel != 1){
			levelBG_1_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[ProjectReferenceClass.currentLevel-1]) as Texture2D;
		}else{
			levelBG_1_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[nrLevels]) as Texture2D;
		}

		levelBG_2_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[ProjectReferenceClass.currentLevel]) as Texture2D;

		if(currentLevel != nrLevels){
			levelBG_3_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[ProjectReferenceClass.currentLevel+1]) as Texture2D;
		}else{
			levelBG_3_Reference.transform.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("Textures/LevelSelect/" + textureName[1]) as Texture2D;
		}

		ChangeLevel();
	}

	/// <summary>
	/// Spaces the side panels 4.2 units from the centre only when the centre is the grabbed panel;
	/// a grabbed side panel moves alone.
	/// </summary>
	void KeepBGLevelsInLine(){
		if(selectedDragGameObject.name == "Level_BG_Center"){
			levelBG_1_Reference.transform.position = new Vector3(levelBG_2_Reference.transform.position.x-4.2f, 0.8f, -0.01f);
			levelBG_3_Reference.transform.position = new Vector3(levelBG_2_Reference.transform.position.x+4.2f, 0.8f, -0.01f);
		}
	}
	
	/// <summary>
	/// megaBeteryOwned drops by one per level start while megaBeteryEquiped is set, and the saved
	/// property list is then passed to UpdateSavedObjects.
	/// </summary>
	void UpdateOwnedItems(){
		if(ProjectReferenceClass.megaBeteryEquiped){
			ProjectReferenceClass.megaBeteryOwned -=1;
		}

		GameObject.Find ("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().UpdateSavedObjects(ProjectReferenceClass.SavedPropertiesList);
	}

	void OnGUI(){
	}
}

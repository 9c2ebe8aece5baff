/*
 * Drives the main menu: the first Update destroys every active object whose name contains
 * "Explosion", strips Enemy components from this object and starts the menu music, each once
 * through its own flag. After that, each Update reads the first touch, and on release over a
 * button collider plays the click and loads the matching interface by name. StartGame also copies
 * the customization XML into app data and then reads it.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {
	private bool clearOnce;
	private bool soundStarted;
	private bool allBossExplosionsDone;
	private bool PCProtoStartGameDone;

	void Start () {
		soundStarted = false;
		clearOnce = false;
		allBossExplosionsDone = false;
		PCProtoStartGameDone = false;
	}

	// Update is called once per frame
	void Update () {
		// DestroyAllAnimation and ClearOnceNOW set their own flags, so each runs only on the first
		// frame.
		if(!allBossExplosionsDone){
			DestroyAllAnimation();
		}

		if(!clearOnce){
			ClearOnceNOW();
		}

		// The loop is requested when there is no loop source, no clip, or a clip with another
		// name; fxAudioSource is then cleared.
		if(!soundStarted){
			if(GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource == null){ProjectReferenceClass.SoundManagerRef.AddLoopSound("New menu music",true,1.0f,true);}
			if(GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip == null){ProjectReferenceClass.SoundManagerRef.AddLoopSound("New menu music",true,1.0f,true);}
			if(GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip != null && GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip.name != "New menu music" ){ProjectReferenceClass.SoundManagerRef.AddLoopSound("New menu music",true,1.0f,true);}
			GameObject.Find ("ScriptsHolder").GetComponent<SoundManager>().fxAudioSource = null;
			soundStarted = true;
		}

		//enable input listener
		if(Input.touchCount > 0){
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			if(Physics.Raycast(ray,out hit)){
				if( Input.GetTouch(0).phase == TouchPhase.Ended ){
					if(hit.collider.name == "Options_Stats"){
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("Options","normal");
						
					}
					
					if(hit.collider.name == "ShopButton"){
						// Only the shop path sets ProjectReferenceClass.fromMenu.
						ProjectReferenceClass.fromMenu = true;
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("Shop","normal");
					}
					
					if(hit.collider.name == "StartGame"){
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1.0f,false);
						ProjectReferenceClass.GameManagerReference.LoadInterface("LevelSelect","normal");
						GameObject.Find ("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().CopyXMLInAPPData();
						GameObject.Find ("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().ReadCustomizationXML();
					}
					
					if(hit.collider.name == "Facebook"){
					}
				}
			}
		}

		if(!PCProtoStartGameDone){
			Debug.Log ("StartGame Main Menu");
			PCProtoStartGameDone = true;
		}
	}
	
	/// <summary>
	/// FindObjectsOfType returns only active objects, so inactive explosions survive, and Destroy
	/// takes effect at the end of the frame.
	/// </summary>
	void DestroyAllAnimation(){
		//destroy all remaining explosions
		GameObject[] allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[]; 

		for(int l = 0; l < allObjects.Length; l++){
			if(allObjects[l].name.Contains("Explosion")){
				Destroy(allObjects[l]);
			}
		}

		allBossExplosionsDone = true;
	}

	void ClearOnceNOW(){
		// Only Enemy components on this same object are destroyed, not their GameObject and not
		// enemies elsewhere.
		Enemy[] EnemyRef = transform.GetComponents<Enemy>();
		
		for( int e = 0 ; e < EnemyRef.Length ; e++ ){
			Destroy(EnemyRef[e]);
		}

		clearOnce = true;
	}

	void OnGUI(){
	}
}

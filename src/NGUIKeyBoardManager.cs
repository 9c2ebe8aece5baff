/*
 * Button handler that, by this object's name, sends ButtonWorldMap to
 * WorldMapStartLevel.ReturnToWorldMap and ButtonTryAgain to LevelTryAgain on ScriptsHolder, each
 * followed by a click sound; other names do nothing.
 */
using UnityEngine;

public class NGUIKeyBoardManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	internal void ButtonPressed(){
		if(transform.name == "ButtonWorldMap"){
			GameObject.Find ("ScriptsHolder").GetComponent<WorldMapStartLevel>().ReturnToWorldMap();
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1.0f,false);
			Debug.Log ("click sound ");
		}
		
		if(transform.name == "ButtonTryAgain"){
			GameObject.Find ("ScriptsHolder").GetComponent<WorldMapStartLevel>().LevelTryAgain();
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1.0f,false);
			Debug.Log ("click sound ");
		}
	}
}

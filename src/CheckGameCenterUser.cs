using UnityEngine;

/// <summary>
/// Re-runs the game-service sign-in after the app comes back from the background, outside the main
/// game.
/// </summary>
public class CheckGameCenterUser : MonoBehaviour {
  private bool checkGameCenter;
  private bool gameCenterRefreshed;
  
	void Start () {   
	 checkGameCenter = false;
	 gameCenterRefreshed = false;	 
	}
	
	void Update () {
	  //refresh gamecenter achievements
	  if(gameCenterRefreshed == true && ProjectReferenceClass.highScoreReadingDone == true){
	    GameObject.Find("ScriptsHolder").GetComponent<GameManager>().scoreClearedOnce = false;        
      GameObject.Find("ScriptsHolder").GetComponent<AchievementsManager>().ReadAchievements();
      gameCenterRefreshed = false;
	  }
	}
	
	void OnApplicationPause (bool pauseState) {
	  //check only if this is execute when game is in main game scene(not in pause) 
	  if(pauseState == false){	    
	    // Sign-in is checked on resume only after a pause was seen and only when no main game
	    // holder exists.
	    if( (GameObject.Find("MainGameHolder") == null) && checkGameCenter == true){	        
          //load the game center user 
          CheckGameCenterUserNow();                 
        }	    	   
	    return;
	  }	
	  
	  
	  // Reached only when the app is paused; arms the check for the next resume.
	  checkGameCenter = true;
  }
  
  private void CheckGameCenterUserNow(){      
      //start gamecenter plugin  to check if an game center user exist              
      if(GameObject.Find("ScriptsHolder").GetComponent<GameManager>().gcSingleton != null){
        GameObject.Find("ScriptsHolder").GetComponent<GameManager>().gcSingleton.Initialize();
        gameCenterRefreshed = true;
      }                
      
      checkGameCenter = false;  		
		  Debug.Log(Time.time+" am inceput GameCenter");
  }
}

/*
 * Animates a dropped coin. Start hops it upward, GoDown then bounces it down to a fixed floor
 * height, and the object is destroyed 4 seconds after Start whatever the tween state.
 */
using UnityEngine;
using System.Collections;

public class CoinScript : MonoBehaviour {  
	public CoinScript(){
    }
	// Use this for initialization
	void Start () {	      
     float sideShift = 0.3f;     
   	 float lift = Random.Range(0.5f , 1);
     // Integer Random.Range excludes its upper bound, so this yields -1 or 0. The coin shifts 0.3
     // to the left or stays in place, and never moves right.
     int shiftDirection = Random.Range(-1 , 1);   
     
     //left bolt coin move to position         
     Hashtable hash = new Hashtable();
      hash.Add("x", transform.gameObject.transform.position.x + shiftDirection*sideShift);
      hash.Add("y", transform.gameObject.transform.position.y + lift);
      hash.Add("z",transform.gameObject.transform.position.z);
      hash.Add("speed", 4);
      hash.Add("ignoretimescale", false);
      hash.Add("easetype",iTween.EaseType.easeOutSine);      
      hash.Add("oncomplete","GoDown");
      hash.Add("oncompletetarget",transform.gameObject);
     
     //perform the motion
     iTween.MoveTo(transform.gameObject , hash);   
     
     //set a timer   
     Destroy(transform.gameObject , 4f); 
    
     ProjectReferenceClass.SoundManagerRef.AddFxSound("Coin fall" , 1 , false );
	}
	
	public void GoDown(){    
    // Runs as the hop's oncomplete. The y of -3.09 is the landing height, and speed 4 makes the
    // duration depend on the fall distance.
    ProjectReferenceClass.CustomTweenRef.CustomSpeedTweenType("MoveTo", transform.gameObject , transform.gameObject.transform.position.x, -3.09f , transform.gameObject.transform.position.z , 4 , iTween.EaseType.bounce.ToString(),"OnCompleteTween",0,string.Empty);           
	}
	
	// Update is called once per frame
	void Update () {
	}  
}

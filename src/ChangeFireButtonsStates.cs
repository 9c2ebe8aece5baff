/*
 * Drives a fire button's texture from touches. Each frame it raycasts every active touch from the
 * main camera. When a touch hits a collider with this object's name, it moves the material texture
 * and currentState between idle, over and purple. Two partner buttons read each other's
 * currentState through CheckIFOtherButtonIsPurple, and static flags on InputManager and
 * PlayerManager feed this state or receive it. Later blocks in Update overwrite earlier ones, so a
 * frame with no touches always ends idle.
 */
using UnityEngine;

public class ChangeFireButtonsStates : MonoBehaviour {
  public Texture2D idle;
  public Texture2D over;
  public Texture2D purpleIdle;
  public Texture2D purpleOver;
  
  /// <summary>
  /// Holds idle, over or purple. Partner instances compare it against these exact strings.
  /// </summary>
  public string currentState;
  
	void Start () {
	  //set initial state
	  currentState = "idle";
	}
	
	void Update () {
    //save prev purple state if it was the case
    if(Input.touchCount < 2 && currentState == "purple"){
      // While purple with fewer than two touches, this records in PlayerManager's static flag that
      // purple was held.
      PlayerManager.prevWasPurple = true;
    }
    
    //if there's at least one touch
    bool clickItem = false;    
    if(Input.touchCount > 0){               
      foreach(Touch touch in Input.touches){
        // Ended and canceled touches are skipped, so a lifting finger no longer counts as a press.
        if(!(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)){              
          RaycastHit hitInfo;                                                       
          Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(touch.position);   
          if(Physics.Raycast(ray, out hitInfo)){                       
            // Matching is by GameObject name, so any other object with the same name as this
            // button also counts as a hit.
            if(hitInfo.collider.name == gameObject.name){                                                 
            clickItem = true;           
              if(currentState == "idle"){
                //check if the other button is purple                               
                if(CheckIFOtherButtonIsPurple()){
                  currentState = "purple";                                    
                  gameObject.GetComponent<Renderer>().material.mainTexture = purpleOver;
                }
                
                //set button states normally                            
                if(InputManager.purplePressed == false){
                  if(!CheckIFOtherButtonIsPurple()){
                    gameObject.GetComponent<Renderer>().material.mainTexture = over;                    
                  }
                  currentState = "over";
                }                                                                                 
                // The loop stops only when a hit finds the button idle. Hits in any other state
                // let later touches still be examined.
                break;
              }                            
            }                                            
          }
        }
      }
    }
    
    
    
    //if there are no touch / hover , reset to idle state
    if(!clickItem && Input.touchCount == 1){
      if(currentState != "idle"){
        if(InputManager.purpleIdle == true){
          gameObject.GetComponent<Renderer>().material.mainTexture = purpleIdle;
          currentState = "purple";
        }else{
          if(!CheckIFOtherButtonIsPurple()){
            gameObject.GetComponent<Renderer>().material.mainTexture = idle;
          }          
          currentState = "idle";
        }      
      }
    }

    //check for hover and purple state
    if (clickItem && InputManager.purpleIdle == true) {
      gameObject.GetComponent<Renderer>().material.mainTexture = purpleIdle;
      currentState = "purple";      
    }

    //set all buttons to idle state
    if(Input.touchCount == 0){
      gameObject.GetComponent<Renderer>().material.mainTexture = idle;
      currentState = "idle";
    }
	}


  
  
   /// <summary>
   /// Returns true when the partner's currentState is purple. The pairs are RedButtonIpad and
   /// BlueButtonIpad when deviceType lacks iPhone, otherwise GreenButton and BlueButton. Any other
   /// name gets false, and GameObject.Find needs the partner active.
   /// </summary>
   private bool CheckIFOtherButtonIsPurple(){    
     bool foundPurple = false;
     if(!ProjectReferenceClass.deviceType.Contains("iPhone")){    
        //ipad button
        if( transform.name == "RedButtonIpad"){
          if(GameObject.Find("BlueButtonIpad").GetComponent<ChangeFireButtonsStates>().currentState == "purple"){
             foundPurple = true;       
          }      
        }
        if (transform.name == "BlueButtonIpad") {
            if (GameObject.Find("RedButtonIpad").GetComponent<ChangeFireButtonsStates>().currentState == "purple") {
                foundPurple = true;
            }
        }
     }else{
       //iphone button
       if( transform.name == "GreenButton"){
          if(GameObject.Find("BlueButton").GetComponent<ChangeFireButtonsStates>().currentState == "purple"){
             foundPurple = true;       
          }      
        }
        if (transform.name == "BlueButton") {
            if(GameObject.Find("GreenButton").GetComponent<ChangeFireButtonsStates>().currentState == "purple") {
                foundPurple = true;
            }
        }                         
     }        
     
     return foundPurple;
   }

}

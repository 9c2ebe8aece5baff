using UnityEngine;

/// <summary>
/// Credits popup; the "X" object closes it.
/// </summary>
public class CreditsManager : MonoBehaviour {
  
	public CreditsManager(){
	}
	
	// Use this for initialization
	void Start () {
	
	}	
	
	
	
	
	
	
	
	// Update is called once per frame
	void Update () {      
    //is there any touch? (listen for inputs)
    if(Input.touchCount > 0){
      RaycastHit hitInfo;               
      Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);   
      if(Physics.Raycast(ray, out hitInfo)){                       
        // Only the first touch is checked, and closing fires when it is lifted over the X.
        if(Input.GetTouch(0).phase == TouchPhase.Ended && hitInfo.collider.name == "X"){
          ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed"  , 1 , false );                
          ProjectReferenceClass.AssetsLoaderRef.StartTweens("popupClose");                             
        }                
      }
    }                            
	}	
}

/*
 * Handles the coin-package shop's back button. While no transaction is in progress, a touch ending
 * over the collider named BackButton plays a click and loads the Shop interface with back. It also
 * moves any object named CannotCoonect away. Start clears the shared transactionInProgress flag so
 * input is accepted when the screen opens.
 */
using UnityEngine;

public class CoinPackagesShop : MonoBehaviour {
  
  private string[] BuyNewItemsCoins={"BuyNewItemsCoinNr_1Upgrade",
                                     "BuyNewItemsCoinNr_2Upgrade",
                                     "BuyNewItemsCoinNr_3Upgrade",
                                     "BuyNewItemsCoinNr_4Upgrade",
                                     "BuyNewItemsCoinNr_5Upgrade",
                                     "BuyNewItemsCoinNr_6Upgrade"                                          
                                    }; 
	public CoinPackagesShop(){            
	}
	
	// Use this for initialization
	void Start () {    
	  ProjectReferenceClass.transactionInProgress = false;
	}
	
	// Update is called once per frame
	void Update () {    
    //check for touches
    if(Input.touchCount > 0 && ProjectReferenceClass.transactionInProgress == false){
      RaycastHit hitInfo;               
      // Only the first touch is raycast, and any other fingers are ignored.
      Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);      
      if(Physics.Raycast(ray, out hitInfo)){               
        //back button
        if(Input.GetTouch(0).phase == TouchPhase.Ended && hitInfo.collider.name == "BackButton"){
          ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed"  , 1 , false ); 
          ProjectReferenceClass.GameManagerReference.LoadInterface("Shop" , "back");   
          
          //check if object cannot connect exist and move it further away
          if(GameObject.Find("CannotCoonect")!=null){
            // Moving it to 9999 on every axis places it far from the play area instead of
            // destroying it.
            GameObject.Find("CannotCoonect").transform.position = new Vector3(9999,9999,9999);         
          }                               
        }                
      }
    }            
	}   
}

/*
 * Marks a trigger zone occupied while a collider is inside it. The zone is free again when the
 * recorded collider exits or is destroyed.
 */
using UnityEngine;

public class CheckFreePosition : MonoBehaviour {
    public bool isFree;
  
    private GameObject detectedEnemy;
    
	void Start () {
	  isFree = true;
	}
	
	void Update () {
	  //if no target is assigned
	  if(detectedEnemy == null){
	    isFree = true;    
	  }	  	  	  	  
	}      
	
	void OnTriggerEnter(Collider other) {                 
      isFree = false;
      detectedEnemy = other.gameObject;    
  }

  void OnTriggerStay(Collider other) {         
      isFree = false; 
      detectedEnemy = other.gameObject;    	             
  }	  
  
  /// <summary>
  /// Exits of other colliders are ignored. The recorded collider is whichever last entered or
  /// stayed.
  /// </summary>
  void OnTriggerExit (Collider other)  {        
    //if this is the target reset state
    if(other.gameObject == detectedEnemy){
        isFree = true; 
    }                                         
  }
  
}

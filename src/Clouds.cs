/*
 * Moves a cloud through the shared CustomTween helper. BringTheClouds tweens it in over 5 seconds
 * and enables RandomReturnShoot, and HideTheCouds tweens it out over 2 seconds and disables it.
 * Update destroys the cloud and disables that component once any game-over, boss, event or menu
 * flag is set.
 */
using UnityEngine;

public class Clouds:MonoBehaviour {
  
  public bool cloudIsActive;
  public float waitTime;
  public float currentTime;
  
  public virtual void Update(){    
    //destroy cloud object on gameover or boss active
    if(ProjectReferenceClass.gameOver || 
        ProjectReferenceClass.EnemyManagerRef.bossIsActive ||
        ProjectReferenceClass.eventInProgress ||
        ProjectReferenceClass.eventIsPending ||
        ProjectReferenceClass.showMenu
        ){
      
        //stop all events if gameover on boss spawn or events
        ProjectReferenceClass.RandomReturnShootRef.enabled = false;
        Destroy(gameObject);                   
    }
    
    
  }
    
  public void BringTheClouds(Vector3 endPoz){    
    cloudIsActive = true;
    ProjectReferenceClass.RandomReturnShootRef.enabled = true;
    ProjectReferenceClass.CustomTweenRef.CustomTweenType_CloudsOnly("MoveTo" , gameObject , endPoz.x , endPoz.y, endPoz.z , 5f , iTween.EaseType.linear.ToString() , "OnCompleteTween" , 0f , string.Empty);
  } 
  
  public void HideTheCouds(Vector3 endPoz){
    ProjectReferenceClass.RandomReturnShootRef.enabled = false;
    cloudIsActive = false;
    currentTime = 0f;
    // DestroyClouds is looked up on the CustomTween object, because that helper sets itself as
    // oncompletetarget.
    ProjectReferenceClass.CustomTweenRef.CustomTweenType_CloudsOnly("MoveTo" , gameObject , endPoz.x , endPoz.y, endPoz.z , 2f , iTween.EaseType.linear.ToString() , "DestroyClouds" , 0f , string.Empty);
  }
 
  public void DestroyColouds(){             
  }

}

/*
 * Wraps iTween so other scripts can start move, scale, rotate, fade and colour tweens with one
 * call instead of building a Hashtable. Every wrapper sets oncompletetarget to this object, so the
 * named completion method runs on this component. The callbacks at the end forward to AssetsLoader
 * or update shared ProjectReferenceClass state. The variants differ in whether speed or time sets
 * the duration and whether Time.timeScale is ignored, and those with a switch return false for an
 * unknown type name.
 */
using UnityEngine;
using System.Collections;

public class CustomTween : MonoBehaviour {

  
  
 	void Start () {}
	
	void Update () {}
		
  
  /// <summary>
  /// Uses speed, so the duration grows with distance, and follows Time.timeScale, so it halts while
  /// timeScale is 0. The ease type is passed to iTween as a string.
  /// </summary>
  internal bool CustomSpeedTweenType(string tweenType = "MoveTo" , 
                                    GameObject objToTween = null ,
                                    float customX = 1 , 
                                    float customY = 1 , 
                                    float customZ = 0.01f , 
                                    float customSpeed = 1,
                                    string easeType = "linear",                                     
                                    string OnCompleteMethod = "OnCompleteTween",
                                    float customTweenDelay = 0,
                                    string customTweenName = ""
                                    ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      // For RotateBy, iTween reads x, y and z as fractions of a full turn, so 0.5 is 180 degrees.
      // For the To and From types they are the target or start values.
      hash.Add("x", customX);
      hash.Add("y", customY);
      hash.Add("z", customZ);
      hash.Add("speed", customSpeed);
      hash.Add("ignoretimescale", false);
      hash.Add("delay" , customTweenDelay);
      hash.Add("name" , customTweenName);             
      hash.Add("easetype", easeType);
      hash.Add("oncomplete", OnCompleteMethod);
      // The target is this helper, not objToTween, so OnCompleteMethod must name a method on
      // CustomTween. The default OnCompleteTween does nothing.
      hash.Add("oncompletetarget",this.gameObject);   
    
    //get method type from string     
    switch(tweenType){
      case "MoveTo":
        iTween.MoveTo(objToTween , hash);        
      return true;
      case "ScaleTo":
        iTween.ScaleTo(objToTween , hash);          
      return true;
      case "MoveFrom":
        iTween.MoveFrom(objToTween , hash);          
      return true;
      case "ScaleFrom":
        iTween.ScaleFrom(objToTween , hash);          
      return true;
      case "RotateTo":
        iTween.RotateTo(objToTween , hash);          
      return true;
      case "RotateFrom":
        iTween.RotateFrom(objToTween , hash);          
      return true;
      case "RotateBy":
        iTween.RotateBy(objToTween , hash);          
      return true;
      // An unknown name still animates as MoveTo but returns false.
      default:        
        iTween.MoveTo(objToTween , hash);
      return false;
    }
            
  }
  
  
  
  /// <summary>
  /// Same as CustomSpeedTweenType except that the duration is a fixed time in seconds and timeScale
  /// is ignored, so the tween keeps running while the game is paused at timeScale 0.
  /// </summary>
  internal bool CustomTweenType(string tweenType = "MoveTo" , 
                                GameObject objToTween = null ,
                                float customX = 1 , 
                                float customY = 1 , 
                                float customZ = 0.01f , 
                                float customTime = 1,
                                string easeType = "linear",                                    
                                string OnCompleteMethod = "OnCompleteTween",
                                float customTweenDelay = 0,
                                string customTweenName = ""
                                ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      hash.Add("x", customX);
      hash.Add("y", customY);
      hash.Add("z", customZ);
      hash.Add("time", customTime);
      hash.Add("ignoretimescale", true);
      hash.Add("delay" , customTweenDelay);
      hash.Add("name" , customTweenName);
      hash.Add("easetype", easeType);      
      hash.Add("oncomplete", OnCompleteMethod);
      hash.Add("oncompletetarget",this.gameObject);     
    
    //get method type from string     
    switch(tweenType){
      case "MoveTo":
        iTween.MoveTo(objToTween , hash);        
      return true;
      case "ScaleTo":
        iTween.ScaleTo(objToTween , hash);          
      return true;
      case "MoveFrom":
        iTween.MoveFrom(objToTween , hash);          
      return true;
      case "ScaleFrom":
        iTween.ScaleFrom(objToTween , hash);          
      return true;
      case "RotateTo":
        iTween.RotateTo(objToTween , hash);          
      return true;
      case "RotateFrom":
        iTween.RotateFrom(objToTween , hash);          
      return true;
      case "RotateBy":
        iTween.RotateBy(objToTween , hash);          
      return true;
      default:        
        iTween.MoveTo(objToTween , hash);
      return false;
    }
            
  }
  
  /// <summary>
  /// Time-based like CustomTweenType, but it follows Time.timeScale, so the motion freezes when
  /// timeScale is 0.
  /// </summary>
  internal bool CustomTweenType_Boss(string tweenType = "MoveTo" , 
                                GameObject objToTween = null ,
                                float customX = 1 , 
                                float customY = 1 , 
                                float customZ = 0.01f , 
                                float customTime = 1,
                                string easeType = "linear",                                                                       
                                string OnCompleteMethod = "OnCompleteTween",
                                float customTweenDelay = 0,
                                string customTweenName = ""
                                ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      hash.Add("x", customX);
      hash.Add("y", customY);
      hash.Add("z", customZ);
      hash.Add("time", customTime);
      hash.Add("ignoretimescale", false);
      hash.Add("delay" , customTweenDelay);
      hash.Add("name" , customTweenName);
      hash.Add("easetype" , easeType);            
      hash.Add("oncomplete", OnCompleteMethod);
      hash.Add("oncompletetarget",this.gameObject);           
    
    //get method type from string     
    switch(tweenType){
      case "MoveTo":
        iTween.MoveTo(objToTween , hash);        
      return true;
      case "ScaleTo":
        iTween.ScaleTo(objToTween , hash);          
      return true;
      case "MoveFrom":
        iTween.MoveFrom(objToTween , hash);          
      return true;
      case "ScaleFrom":
        iTween.ScaleFrom(objToTween , hash);          
      return true;
      case "RotateTo":
        iTween.RotateTo(objToTween , hash);          
      return true;
      case "RotateFrom":
        iTween.RotateFrom(objToTween , hash);          
      return true;
      case "RotateBy":
        iTween.RotateBy(objToTween , hash);          
      return true;
      default:        
        iTween.MoveTo(objToTween , hash);
      return false;
    }
            
  }
  
  /// <summary>
  /// Behaves exactly like the boss variant: time-based and halted by timeScale 0. Clouds calls it
  /// with DestroyClouds or OnCompleteTween as the callback, both resolved on this component.
  /// </summary>
  internal bool CustomTweenType_CloudsOnly(string tweenType = "MoveTo" , 
                                GameObject objToTween = null ,
                                float customX = 1 , 
                                float customY = 1 , 
                                float customZ = 0.01f , 
                                float customTime = 1,
                                string easeType = "linear",                                                                       
                                string OnCompleteMethod = "OnCompleteTween",
                                float customTweenDelay = 0,
                                string customTweenName = ""
                                ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      hash.Add("x", customX);
      hash.Add("y", customY);
      hash.Add("z", customZ);
      hash.Add("time", customTime);
      hash.Add("ignoretimescale", false);
      hash.Add("delay" , customTweenDelay);
      hash.Add("name" , customTweenName);
      hash.Add("easetype" , easeType);            
      hash.Add("oncomplete", OnCompleteMethod);
      hash.Add("oncompletetarget",this.gameObject);           
    
    //get method type from string     
    switch(tweenType){
      case "MoveTo":
        iTween.MoveTo(objToTween , hash);        
      return true;
      case "ScaleTo":
        iTween.ScaleTo(objToTween , hash);          
      return true;
      case "MoveFrom":
        iTween.MoveFrom(objToTween , hash);          
      return true;
      case "ScaleFrom":
        iTween.ScaleFrom(objToTween , hash);          
      return true;
      case "RotateTo":
        iTween.RotateTo(objToTween , hash);          
      return true;
      case "RotateFrom":
        iTween.RotateFrom(objToTween , hash);          
      return true;
      case "RotateBy":
        iTween.RotateBy(objToTween , hash);          
      return true;
      default:        
        iTween.MoveTo(objToTween , hash);
      return false;
    }
            
  }

  
  /// <summary>
  /// A single point becomes a straight position move, and two or more become a path. For example,
  /// {a} moves straight to a, while {a, b, c} travels through a, b and c. No delay or name is set,
  /// and timeScale is ignored.
  /// </summary>
  internal void CustomMoveTo(Vector3[] customPath , 
                            GameObject objToTween = null ,                             
                            float customTime = 1,
                            string easeType = "linear",                                    
                            string OnCompleteMethod = "OnCompleteTween"
                            ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      if(customPath.Length == 1){
        hash.Add("position", customPath[0]);              
      }else{
        hash.Add("path", customPath);        
      }      
      hash.Add("time", customTime);
      hash.Add("ignoretimescale", true);
      hash.Add("easetype", easeType);
      hash.Add("oncomplete", OnCompleteMethod);
      hash.Add("oncompletetarget",this.gameObject);         
    
    iTween.MoveTo(objToTween , hash);            
  }
  
  
  
  
  
  /// <summary>
  /// Tweens alpha only. Unlike the other wrappers, an unknown tweenType starts nothing and returns
  /// false.
  /// </summary>
  internal bool CustomFadeType(string tweenType = "FadeTo" , 
                                GameObject objToTween = null ,                                 
                                float customAlpha = 1 , 
                                float customTime = 1,
                                string easeType = "linear",                                    
                                string OnCompleteMethod = "OnCompleteTween",
                                float customTweenDelay = 0,
                                string customTweenName = ""
                                ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      hash.Add("alpha", customAlpha);    
      hash.Add("time", customTime);
      hash.Add("ignoretimescale", true);
      hash.Add("delay" , customTweenDelay);
      hash.Add("name" , customTweenName);
      hash.Add("easetype", easeType);
      hash.Add("oncomplete", OnCompleteMethod);
      hash.Add("oncompletetarget",this.gameObject);     
    
    //get method type from string     
    switch(tweenType){
      case "FadeTo":
        iTween.FadeTo(objToTween , hash);        
      return true;
      case "FadeFrom":
        iTween.FadeFrom(objToTween , hash);          
      return true;
      default:            
      return false;
    }
            
  }
  
   /// <summary>
   /// Every colour tween waits a fixed 0.05 s before starting and ignores timeScale. An unknown
   /// type falls back to ColorTo and returns false.
   /// </summary>
   internal bool CustomColorTween(Color customColor , 
                                  string tweenType = "ColorTo" ,
                                  GameObject objToTween = null ,                                  
                                  float customTime = 1,
                                  string easeType = "linear",                                    
                                  string OnCompleteMethod = "OnCompleteColorTween",                                  
                                  string name = ""
                                ){
    
    //setting hashtable variables
    Hashtable hash = new Hashtable();
      hash.Add("color", customColor);            
      hash.Add("time", customTime);
      hash.Add("delay" , .05f);
      hash.Add("ignoretimescale", true);
      hash.Add("easetype", easeType);
      hash.Add("oncomplete", OnCompleteMethod);
      hash.Add("oncompletetarget",this.gameObject);           
      hash.Add("name",name);
    
    //get method type from string     
    switch(tweenType){
      case "ColorTo":
        iTween.ColorTo(objToTween , hash);        
      return true;
      case "ColorFrom":
        iTween.ColorFrom(objToTween , hash);          
      return true;
      default:                    
        iTween.ColorTo(objToTween , hash);
      return false;
    }
            
  }
  
  
  
  
  
  
  
  
  
  
  
  
  
  
  
  
  
  /// <summary>
  /// Does nothing, so tweens that keep the default callback end with no follow-up.
  /// </summary>
  private void OnCompleteTween(){
  }
  
  /// <summary>
  /// iTween finds these callbacks by name through Unity messaging, so private access does not stop
  /// the call when a caller names InterfaceLoaded.
  /// </summary>
  private void InterfaceLoaded(){       
    ProjectReferenceClass.AssetsLoaderRef.NewInterfaceLoaded();                               
  }
    
  private void PopupLoaded(){       
    ProjectReferenceClass.AssetsLoaderRef.NewPopupLoaded();                                           
  }
  
  private void MainMenuPresssed(){       
    ProjectReferenceClass.AssetsLoaderRef.MainMenuPressed();                                          
  }
  
  /// <summary>
  /// Public and private forwarders behave the same for iTween. The public ones can also be called
  /// directly by other scripts.
  /// </summary>
  public void PopupClosed(){       
    ProjectReferenceClass.AssetsLoaderRef.PopupClosed();                                          
  }
  
  public void DestroyBlackBg(){          
    ProjectReferenceClass.AssetsLoaderRef.DestroyBlackBg();                        
  }
  
  /// <summary>
  /// Target of the clouds' hide tween. It takes no action here, so this callback does not remove
  /// the cloud object.
  /// </summary>
  public void DestroyClouds(){
  }
  
  /// <summary>
  /// Completion of the boss entry tween. It sets the shared bossInitialAnimationComplete flag,
  /// starts the Boss Loop sound, then stops any Boss Intro source on Main Camera, so intro and loop
  /// are not left playing together.
  /// </summary>
  public void BossInitialAnimationComplete(){    
    ProjectReferenceClass.bossInitialAnimationComplete = true;        
    ProjectReferenceClass.SoundManagerRef.AddLoopSound("Boss Loop" , true , 1 , true);
    
    
    // Requires an active object named Main Camera.
    AudioSource[] audios = GameObject.Find("Main Camera").GetComponents <AudioSource>();
    for(int i = 0; i < audios.Length; i ++){
      // Sources without a clip are skipped. Matching uses Contains, so any clip name holding Boss
      // Intro is stopped.
      if(audios[i]!=null && audios[i].clip!=null &&  audios[i].clip.name.Contains("Boss Intro")){
        audios[i].Stop();
      }
    }                                    
  }
 
  
  /// <summary>
  /// These four callbacks take no action here, so tweens naming them complete without side effects.
  /// </summary>
  public void Retreat(){
  }
 
  public void AttackDone(){
  }
  
  public void RetreatUFO(){
  }
  
  public void AttackDoneUFO(){
  }
}

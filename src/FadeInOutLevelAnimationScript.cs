/*
 * Fades a screen overlay by playing one clip, FadeInOutBlackAnimation, forward for a fade to white
 * and backward for a fade to black. It holds the last frame and tracks completion in
 * fadeInOutAnimDone.
 */
using UnityEngine;

public class FadeInOutLevelAnimationScript : MonoBehaviour {

	private float animSpeed;
	internal bool animState_ToWhite;
	internal bool animState_ToBlack;
	internal bool fadeInOutAnimDone;
	
	// Use this for initialization
	void Start () {
	
		animSpeed=1;
		
		animState_ToWhite=false;
		animState_ToBlack=false;
		fadeInOutAnimDone=true;		
	}
	
	
	internal void NeedToFadeToWhite()
	{
		// With animSpeed 1, the forward fade runs at 0.7, slower than the reverse fade at -1.
		GetComponent<Animation>()["FadeInOutBlackAnimation"].speed=animSpeed-0.3f;
			GetComponent<Animation>()["FadeInOutBlackAnimation"].time=0f;
				GetComponent<Animation>().Play("FadeInOutBlackAnimation");
		
		// ClampForever holds the final frame once the clip ends.
		GetComponent<Animation>().wrapMode = WrapMode.ClampForever;	
		
		fadeInOutAnimDone=false;
	}
	
	internal void NeedToFadeToBlack()
	{
		
			GetComponent<Animation>()["FadeInOutBlackAnimation"].speed=-animSpeed; // must be negative one for reverse								
				GetComponent<Animation>()["FadeInOutBlackAnimation"].time=GetComponent<Animation>()["FadeInOutBlackAnimation"].length; // Start at the end of animation								
					GetComponent<Animation>().Play("FadeInOutBlackAnimation");
					
		GetComponent<Animation>().wrapMode = WrapMode.ClampForever;	
		
		fadeInOutAnimDone=false;
	}
	
	
	/// <summary>
	/// Stops the clip and marks the fade done only when the previous state was the opposite one,
	/// then records the new state.
	/// </summary>
	void SetAnimStateToBlack()
	{
		if(animState_ToWhite)
		{
			GetComponent<Animation>().Stop();
			fadeInOutAnimDone=true;
		}
		
		animState_ToWhite=false;
		animState_ToBlack=true;
	
	}
	
	void SetAnimStateToWhite()
	{
		
		if(animState_ToBlack)
		{
			GetComponent<Animation>().Stop();
			fadeInOutAnimDone=true;
		}
		
		animState_ToWhite=true;
		animState_ToBlack=false;
	
	}
	
}

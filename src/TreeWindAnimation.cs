/*
 * Waits each frame until the Animation component lists at least one state, takes the first state's
 * name, then on a later frame plays it looping at animSpeed, once.
 */
using UnityEngine;

public class TreeWindAnimation : MonoBehaviour {
	
	private bool animReadDone;
	private bool loopAnimationStarted;
	private string animationName;
	public float animSpeed=0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!animReadDone)
		{
			foreach (AnimationState state in GetComponent<Animation>()) {	
				animationName=state.name; 
				animReadDone=true;
				break;
			}
		}
		else
		{
			if(!loopAnimationStarted)
			{
				GetComponent<Animation>().Play(animationName);	
				GetComponent<Animation>()[animationName].speed=animSpeed;
				GetComponent<Animation>().wrapMode=WrapMode.Loop;
				loopAnimationStarted=true;
			}
		}
	}
}

/*
 * Wraps the legacy Animation component. Update records in animName the enabled state with the
 * highest weight, and helper methods play a clip once or looped. CheckIfMustLoop picks the next
 * clip from the block-lock and wind state.
 */
using UnityEngine;

public class PlayFBXAnimation : MonoBehaviour {

	BlockLockManager BlockLockManagerReference;

	internal string continueWithAnimName;

	public string animName;
	
	// Use this for initialization
	void Start () {
		continueWithAnimName = null;
	}
	
	// Update is called once per frame
	void Update () {

		if(BlockLockManagerReference == null)
		{
			BlockLockManagerReference = GameObject.Find("ScriptsHolder").GetComponent<BlockLockManager>();
		}

		// Starting below zero lets any enabled state win; when no state is enabled, animName keeps
		// its last value.
		double highestWeight = -1f;
		
		foreach (AnimationState state in GetComponent<Animation>())
		{
			if ((state.enabled == true) && (state.weight > highestWeight))
			{
				animName = state.name;
				highestWeight = state.weight;
			}

		}

	
	}

	internal void PlayThisAnimOnce(string arg0_AnimName)
	{
		
		GetComponent<Animation>().Play(arg0_AnimName);
		
		// wrapMode is set on the component after Play. Names that contain "shoot" or "gameover"
		// also get their own speed, and since matching uses Contains, any longer name holding
		// those words qualifies.
		GetComponent<Animation>().wrapMode = WrapMode.Once;


		//special case: shoot anim
		if(arg0_AnimName.Contains("shoot"))
		{
			GetComponent<Animation>()[arg0_AnimName].speed = 2.0f;
		}

		//special case: gameOver anim
		if(arg0_AnimName.Contains("gameover"))
		{
			GetComponent<Animation>()[arg0_AnimName].speed = 0.5f;
		}
	}
	
	internal void PlayThisAnimLoop(string arg0_AnimName)
	{

		GetComponent<Animation>().Play(arg0_AnimName);
		
		GetComponent<Animation>().wrapMode = WrapMode.Loop;



	}
	
	internal void DummyNothing()
	{
		//dummy call
		//just to ensure animEvent is called in unity fbx
	}
	
	void CheckIfMustLoop()
	{
		if(BlockLockManagerReference.blockLockStarted==false  && ProjectReferenceClass.windInProgress==false)
		{
		
		    // time is reset because Play leaves an already playing clip where it is rather than
		    // rewinding it.
		    if(GetComponent<Animation>()["blink"] != null)
			{
				GetComponent<Animation>()["blink"].time = 0.0f;
				PlayThisAnimOnce("blink");
			}
		}
		if(BlockLockManagerReference.blockLockStarted==true)
		{
		    
			if(GetComponent<Animation>()["panic"] != null)
			{
				PlayThisAnimLoop("panic");
			}
			
		}
		
		if(BlockLockManagerReference.blockLockStarted==false  && ProjectReferenceClass.windInProgress==true)
		{
		    
			if(GetComponent<Animation>()["tornado"] != null)
			{
				PlayThisAnimLoop("tornado");
			}
			
		}

		
		// A queued name overrides the clip chosen above and is then cleared, so it is used only
		// once.
		if(continueWithAnimName!=null)
		{
			PlayThisAnimLoop(continueWithAnimName);
			continueWithAnimName = null;
		}
	}
	
	internal void CreateSmall4in1Enemy()
	{

		transform.parent.GetComponent<Enemy4in1>().DestroyCreateSmall4in1s();
	}


}

/*
 * Shows the shield's "Shield_Hit" child in place of its idle visual while shieldWasHit is set, and
 * clears that flag once the hit animation reports completion. A hit sound plays at a throttled
 * rate while the hit shows. Nothing runs while either game pause flag is on. The shield is hidden
 * once shieldEquiped drops to zero or below.
 */
using UnityEngine;

public class ShieldManager : MonoBehaviour {

	public bool shieldWasHit;
	GameObject Shield_Hit_Reference;
	private float timerSound;
	// Use this for initialization
	void Start () {
		shieldWasHit = false;
		timerSound = 2f;
	}
	
	// Update is called once per frame
	void Update () {

		if ( !ProjectReferenceClass.GameManagerReference.onPause  && !ProjectReferenceClass.GameManagerReference.gamePaused) {
			
			// This counts unpaused frames, not time: starting from 2, twenty frames must pass
			// before the hit sound can play again.
			timerSound -= 0.1f;
			// The child is looked up on the first unpaused frame, and that frame does nothing
			// else.
			if(Shield_Hit_Reference == null){
				Shield_Hit_Reference = transform.FindChild("Shield_Hit").gameObject;

			} else {

				SetShieldHitAnimation(shieldWasHit);

				if(Shield_Hit_Reference.GetComponent<MeshRenderer>().enabled && shieldWasHit){

					if(timerSound < 0){
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Shield hit 1", 1);
						timerSound = 2f;
					}

					if(Shield_Hit_Reference.GetComponent<dog_eyes>().animationComplete){
						shieldWasHit = false;
						// Clearing the completion flag lets SetShieldHitAnimation restart the
						// animation on the next hit.
						Shield_Hit_Reference.GetComponent<dog_eyes>().animationComplete = false;
					}
				}

				// This runs after SetShieldHitAnimation, so it undoes the re-enable done there in
				// the same frame.
				if(ProjectReferenceClass.shieldEquiped <= 0){
					transform.GetComponent<MeshRenderer>().enabled = false;
					transform.GetComponent<dog_eyes>().enabled = false;

				}
			}
		} 
	}

	private void SetShieldHitAnimation(bool arg0_ShieldWasHit){
		transform.GetComponent<MeshRenderer>().enabled = !arg0_ShieldWasHit;
		transform.GetComponent<dog_eyes>().enabled = !arg0_ShieldWasHit;
		Shield_Hit_Reference.GetComponent<MeshRenderer>().enabled = arg0_ShieldWasHit;
		Shield_Hit_Reference.GetComponent<dog_eyes>().enabled = arg0_ShieldWasHit;

		if(Shield_Hit_Reference.GetComponent<dog_eyes>().enabled && Shield_Hit_Reference.GetComponent<dog_eyes>().animationComplete){
			Shield_Hit_Reference.GetComponent<dog_eyes>().CustomStart();
		}
	}
}

/*
 * Reacts only once to a trigger contact by disabling its own box collider. It then resets the
 * score chain, makes the player invincible with the timer at zero and plays a shield sound.
 */
using UnityEngine;

public class ShockWaveBlashCheckHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) {

		//hit!!!!
		GetComponent<BoxCollider>().enabled = false;

		GameObject.Find("ScriptsHolder").GetComponent<LevelGeneratorManager>().SetGeneratorStatus();
		ProjectReferenceClass.ScoreManagerRef.ResetChain();
		ProjectReferenceClass.playerHasLifesAndInvincible = true;
		ProjectReferenceClass.playerManagerRef.current_invincibleTimer = 0f;
		
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Shield hit 2", 1);
	}
}

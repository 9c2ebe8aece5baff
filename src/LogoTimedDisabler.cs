using UnityEngine;

public class LogoTimedDisabler : MonoBehaviour {
	public float disableActiveTimer;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown is 0.1 per frame, not time-based. For example, 5.0 destroys the object
		// after about 51 frames.
		disableActiveTimer -= 0.1f;

		if(disableActiveTimer < 0){
			Destroy(transform.gameObject);
		}
	}
}

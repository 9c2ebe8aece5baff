using UnityEngine;

/// <summary>
/// Only carries the startBlink flag; both Unity callbacks are empty.
/// </summary>
public class EnemyHitFlashContour : MonoBehaviour {
	internal bool startBlink;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

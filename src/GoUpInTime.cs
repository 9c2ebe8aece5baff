using UnityEngine;

public class GoUpInTime : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rises at 2 units per second in world space.
		transform.position=new Vector3(transform.position.x,transform.position.y+Time.deltaTime*2,transform.position.z);
	}
}

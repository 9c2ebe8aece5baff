using UnityEngine;

public class RevertColor : MonoBehaviour {

	private float currentTime;

	// Use this for initialization
	void Start () {
		currentTime = 1;
	}

	// Update is called once per frame
	void Update () {
		currentTime = currentTime - Time.deltaTime;
		if(currentTime < 0){
			// After one second the renderer gets the "_0" texture from Resources/EnemyAnimations
			// named after this object, then the component removes itself.
			gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load( "EnemyAnimations/" + gameObject.name + "_0" ) as Texture2D;
			Destroy( this );

		}
	}
}

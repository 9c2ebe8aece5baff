/*
 * Keeps this object LogoX world units in from the left edge of the view while no Shop, Options or
 * LevelSelect object exists, and otherwise parks it off screen at x -9999. A touch released on it
 * opens a web page, after which a frame countdown blocks another open.
 */
using UnityEngine;

public class LinkIxvodorGames : MonoBehaviour {
	public float LogoX;
	private float linkRedirectTimer;
	private float distantaObjCamera;

	// Use this for initialization
	void Start () {
		LogoX = 0.76f;
		linkRedirectTimer = 5;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("Shop") == null && GameObject.Find ("Options")== null && GameObject.Find ("LevelSelect")==null){
		//dynamic distance
		distantaObjCamera = (transform.position - Camera.main.transform.position).z;


		transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0,0,distantaObjCamera)).x+LogoX,
		                                 transform.position.y,
		                                 transform.position.z);

		}else{
			transform.position = new Vector3(-9999,transform.position.y,transform.position.z);
		}

		// Counts frames, not seconds, and stops at -1; starting from 5, the first open is possible
		// on the sixth Update.
		if(linkRedirectTimer > -1){
			linkRedirectTimer --;
		}

		if(Input.touchCount > 0){
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			if(linkRedirectTimer < 0){
			if(Physics.Raycast(ray,out hit)){
				if( Input.GetTouch(0).phase == TouchPhase.Ended ){
					if(hit.collider.name == transform.gameObject.name){
						Application.OpenURL("http://www.games-studio.example");
						linkRedirectTimer = 5;
					}
				}
			}
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Destroys the label after autodestroyTime seconds, or at once when the menu is shown.
/// </summary>
public class ShowPointsComponent : MonoBehaviour {

	public float autodestroyTime = 0;
	float initialTime;
	// Use this for initialization
	void Start () {
		initialTime = 0;	
	}
	
	// Update is called once per frame
	void Update () {

		initialTime += Time.deltaTime;
		if(initialTime > autodestroyTime){
			Destroy(gameObject);
		}

		if(ProjectReferenceClass.showMenu){
			Destroy(gameObject);
		}
	}
}

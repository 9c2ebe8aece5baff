using UnityEngine;

public class ShowGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Passes the interface name and its tween key to the game manager.
	/// </summary>
	public void ShowGameOverInterface(){
		ProjectReferenceClass.GameManagerReference.LoadInterface("GameOver","gameOver");
	}
}

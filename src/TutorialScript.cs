/*
 * Marks a tutorial as on stage, and for as long as it exists hides and disables the PauseButton
 * every frame. A touch that ends on the Close collider re-enables the PauseButton and removes the
 * tutorial. It also removes itself when a Pause clone appears, when MainGameHolder is gone or when
 * showMenu is set. Every removal clears tutorialOnStage.
 */
using System.Security.Cryptography;
using UnityEngine;

public class TutorialScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		ProjectReferenceClass.tutorialOnStage = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameObject.Find ("PauseButton") != null)
		{
			GameObject.Find ("PauseButton").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find ("PauseButton").GetComponent<BoxCollider>().enabled = false;
		}
		
		if (Input.touchCount > 0)
		{
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			
			if (Physics.Raycast(ray, out hit))
			{
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				if (hit.collider.name == "Close")
				{
					// An open pause menu keeps the game frozen, so time resumes only when no
					// Pause(Clone) exists.
					if (GameObject.Find ("Pause(Clone)") == null)
						Time.timeScale = 1;
					
					if (GameObject.Find ("PauseButton") != null)
					{
						GameObject.Find ("PauseButton").GetComponent<MeshRenderer>().enabled = true;
						GameObject.Find ("PauseButton").GetComponent<BoxCollider>().enabled = true;
					}
					
					TerminateThisObject ();
				}
			}
		}
		
		if (GameObject.Find ("Pause(Clone)") != null)
		{
			TerminateThisObject ();
		}
		
		if (GameObject.Find ("MainGameHolder") == null)
			TerminateThisObject();
		
		if (ProjectReferenceClass.showMenu)
			TerminateThisObject();
	}
	
	public void StopTimescale()
	{
	}
	
	private void TerminateThisObject()
	{
		Destroy (this.gameObject);
		ProjectReferenceClass.tutorialOnStage = false;
	}
}

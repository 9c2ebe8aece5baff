/*
 * Swaps a button between its Idle and Pressed looks from touch input. Each frame the first touch
 * is raycast from the main camera: a hit on this object's collider shows the Pressed child, and
 * anything else shows the Idle child.
 */
using UnityEngine;

public class ChangeButtonStates : MonoBehaviour 
{
	private string currentState;

	// Use this for initialization
	void Start () 
	{
		currentState = "Idle";
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount > 0)
		{
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit))
			{
				// Matching is by name, so any collider sharing this object's name counts as a
				// press.
				if(hit.collider.name == gameObject.name )
				{
					if(currentState == "Idle")
					{
						currentState = "Pressed";
						SetPressedState();
					}
				} else {
					if(currentState != "Idle")
					{
						currentState = "Idle";
						SetIdleState();
					}
				}
			} else {
				if(currentState != "Idle")
				{
					currentState = "Idle";
					SetIdleState();
				}
			}
		} else {
			if(currentState != "Idle")
			{
				currentState = "Idle";
				SetIdleState();
			}
		}
	}


	void SetIdleState()
	{
		// All children are hidden, then only the one named as this object plus Idle is shown
		// again.
		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
			if(gameObject.transform.GetChild(i).name== gameObject.name+"Idle")
			{
				gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
	void SetPressedState()
	{

		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
			if(gameObject.transform.GetChild(i).name== gameObject.name+"Pressed")
			{
				gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
}

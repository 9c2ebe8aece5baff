using UnityEngine;

/// <summary>
/// Per-frame UI hook; both branches are empty so the game-over and in-game states do nothing yet.
/// </summary>
public class UIUpdate : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}

	/// <summary>
	/// Entry point for callers that set up the UI.
	/// </summary>
	public void CustomConstructorUi () 
	{
		UpdateInfo ();
	}

	public void UpdateInfo()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (ProjectReferenceClass.gameOver == true)
		{
		}
		else
		if (GameObject.Find ("MainGameHolder") != null)
		{
		}
	}
}

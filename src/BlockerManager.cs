/*
 * Toggles the collider on the scene object named AllAssetsBlocker; Start must run before either
 * method is called.
 */
using UnityEngine;

public class BlockerManager : MonoBehaviour 
{
	private GameObject allAssetsBlockerRef;

	void Start () 
	{
		allAssetsBlockerRef = GameObject.Find("AllAssetsBlocker");
	}
	
	public void ActivateBlocker()
	{
		allAssetsBlockerRef.GetComponent<Collider>().enabled = true;
	}
	
	public void DeactivateBlocker()
	{
		allAssetsBlockerRef.GetComponent<Collider>().enabled = false;
	}
}

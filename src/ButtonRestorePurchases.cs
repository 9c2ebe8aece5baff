/*
 * Each frame, keeps this object pinned to the left edge of the main camera's view, offset by
 * LogoX. Whenever a Shop, Options or LevelSelect object exists, it moves the object far off-screen
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRestorePurchases : MonoBehaviour 
{
	public float LogoX;
	private float linkRedirectTimer;
	private float distantaObjCamera;
	private float showRestoreDoneTimer;
	private bool localtransactionRestored;
	
	// Use this for initialization
	void Start ()
	{
		LogoX = -1.07f;
		linkRedirectTimer = 5.0f;
		showRestoreDoneTimer = -1.0f;
		localtransactionRestored = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("Shop") == null && GameObject.Find("Options") == null && GameObject.Find("LevelSelect") == null)
		{
			distantaObjCamera = (transform.position -  Camera.main.transform.position).z;
			// Only x changes; y and z are kept as they are.
			transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.0f,0.0f,-distantaObjCamera)).x+LogoX,transform.position.y ,transform.position.z);
		}else {
			// An x of -9999 places the button off-screen while one of those menus is open.
			transform.position = new Vector3(-9999.0f ,transform.position.y ,transform.position.z);
		}
		if(linkRedirectTimer > -1)
		{
			linkRedirectTimer--;
		}
	}

	
	private void CustomClearTransactions()
	{
	}
}

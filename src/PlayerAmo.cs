using UnityEngine;

/// <summary>
/// Moves a player shot upward along its facing and removes it off screen or when a menu opens.
/// </summary>
public class PlayerAmo : MonoBehaviour {

	//border to destroy amo
	private float topScreenPosition;
	private float bottomScreenposition;

	private float[] amoSpeed;
	
	// Use this for initialization
	void Start () {


		topScreenPosition = 5.4f;
		bottomScreenposition = -5.4f;

		// Speed rises by 1.15 units per second with each shoot upgrade; the upgrade index must
		// stay within 0 to 3.
		amoSpeed = new float[4];
		amoSpeed[0] = 8.05f;
		amoSpeed[1] = 9.2f;
		amoSpeed[2] = 10.35f;
		amoSpeed[3] = 11.5f;
	}
	
	// Update is called once per frame
	void Update () {


		if(ProjectReferenceClass.showMenu == true)
		{
			// The object is only destroyed at frame end, so it still moves this frame.
			Destroy (this.gameObject);
		}

		MoveBulletForward ();

		OutOfScreen();

	}


	
	void OutOfScreen()
	{
		//bullet is outside the screen, destroy it
		if((transform.position.y > topScreenPosition )||(transform.position.y < bottomScreenposition ))
		{
			Destroy (this.gameObject);
		}
	}

	void MoveBulletForward()
	{
		transform.position += transform.up * amoSpeed[ProjectReferenceClass.CustomVariablesRef.currentShootUpgrade] * Time.deltaTime;
	}

}

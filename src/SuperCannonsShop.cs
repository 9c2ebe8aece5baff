/*
 * Shows which super cannons are already owned and sends the player back out of the shop on a
 * touch. Start clears the shared transaction flag, then for each owned tier flag in
 * ProjectReferenceClass turns off the buy-button colliders of that tier and the tiers below it and
 * swaps their icons to the owned textures. Each frame, while a touch is present and no transaction
 * is in progress, Update casts a ray from the main camera through the first touch point.
 */
using System.Security.Cryptography;
using UnityEngine;

public class SuperCannonsShop : MonoBehaviour 
{
	private string[] BuyNewItemsCoins = {"BuyNewItemsCoinNr_1SCannon","BuyNewItemsCoinNr_2SCannon","BuyNewItemsCoinNr_3SCannon","BuyNewItemsCoinNr_4SCannon","BuyNewItemsCoinNr_5SCannon","BuyNewItemsCoinNr_6SCannon"};

	// Use this for initialization
	void Start () 	
	{
		// Update ignores every touch while this shared flag is true, so it is cleared on entering
		// the shop.
		ProjectReferenceClass.transactionInProgress = false;

		if (ProjectReferenceClass.bronzeCannon)
		{
			GameObject.Find ("Button_BronzeCannon").GetComponent <Collider>().enabled = false;
			GameObject.Find ("IconBronze").GetComponent <Renderer>().material.mainTexture = Resources.Load("Textures/Cannon_Bronze_Owned") as Texture2D;
		}

		// A higher tier also locks and marks the tiers below it, so the silver flag alone is
		// enough to disable the bronze button and show bronze as owned.
		if (ProjectReferenceClass.silverCannon)
		{
			GameObject.Find ("Button_SilverCannon").GetComponent <Collider>().enabled = false;
			GameObject.Find ("Button_BronzeCannon").GetComponent <Collider>().enabled = false;
			
			GameObject.Find ("IconBronze").GetComponent <Renderer>().material.mainTexture = Resources.Load("Textures/Cannon_Bronze_Owned") as Texture2D;
			GameObject.Find ("IconSilver").GetComponent <Renderer>().material.mainTexture = Resources.Load("Textures/Cannon_Silver_Owned") as Texture2D;
		}
		
		if (ProjectReferenceClass.goldCannon)
		{
			GameObject.Find ("Button_GoldCannon").GetComponent <Collider>().enabled = false;
			GameObject.Find ("Button_SilverCannon").GetComponent <Collider>().enabled = false;
			GameObject.Find ("Button_BronzeCannon").GetComponent <Collider>().enabled = false;
			
			GameObject.Find ("IconBronze").GetComponent <Renderer>().material.mainTexture = Resources.Load("Textures/Cannon_Bronze_Owned") as Texture2D;
			GameObject.Find ("IconSilver").GetComponent <Renderer>().material.mainTexture = Resources.Load("Textures/Cannon_Silver_Owned") as Texture2D;
			GameObject.Find ("IconGold").GetComponent <Renderer>().material.mainTexture = Resources.Load("Textures/Cannon_Gold_Owned") as Texture2D;
		}
		
		LocalUpdateCoins ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0)
		if (ProjectReferenceClass.transactionInProgress == false)
		{
			RaycastHit hit;
			Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(Input.GetTouch(0).position);
			
			if (Physics.Raycast(ray, out hit))
			{
				// These nested ifs without braces mean the action fires only on the frame the
				// first touch ends, and only if the ray hit the BackButton collider.
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				if (hit.collider.name == "BackButton")
				{
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Button pressed",1);
					
					Debug.Log ("Back");
					// The "Shop" interface is loaded with "back", and then any "CannotCoonect"
					// object still in the scene is handled.
					ProjectReferenceClass.GameManagerReference.LoadInterface("Shop","back");
					
					// That object is moved far away to 9999 on every axis rather than destroyed.
					if (GameObject.Find ("CannotCoonect") != null)
						GameObject.Find("CannotCoonect").transform.position = new Vector3(9999,9999,9999);
				}
			}
		}
	}
	
	void OnGUI()
	{
	}
	
	private void LocalUpdateCoins()
	{

	}
}

/*
 * Moves the world-map character between location nodes by playing path animations. Start clears
 * the locations and requests an update, so the first running Update places the character above
 * Level_Start. While time runs, no intro movie plays and no level has started, arrow keys ask
 * GetDestination for an unlocked neighbour and play the path clip, but only when no path clip is
 * mid-play. Return starts the current level. AnimCallUpdateLocation sets mustUpdateLocation, and
 * the next Update then snaps the character onto goToLocationName. Update also shows or hides the
 * milestone and armory texts based on the location and whether the pause object is shown.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class WorldMapProtagonistMove : MonoBehaviour 
{
	public string currentLocationName;
	public string goToLocationName;
	private string currentAnimName;
	/// <summary>
	/// Starts true so the first Update places the character. After that, only
	/// AnimCallUpdateLocation sets it, and it is cleared after each move.
	/// </summary>
	private bool mustUpdateLocation;
	/// <summary>
	/// Once true, Update ignores all map input until OnEnable clears it.
	/// </summary>
	private bool levelStarted;
	public GameObject EndMileStone_1_Text_Ref;
	public GameObject ArmoryNA_Text_Ref;
	public GameObject WorldMapPause_Ref;
	private WorldMapStartLevel WorldMapStartLevelReference;
	private DemoTitleScreen DemoTitleScreen_Ref;
	
	// Use this for initialization
	void Start () 
	{
		currentLocationName = null;
		goToLocationName = null;
		currentAnimName = null;
		mustUpdateLocation = true;
		
		Camera cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		// Fixes the camera aspect at 1.77 width to height, whatever the window shape.
		cam.aspect = 1.77f;
		Screen.fullScreen= true;
		Application.targetFrameRate = 60;
		
		levelStarted = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.timeScale > 0)
		{
			if (WorldMapStartLevelReference == null)
			{
				WorldMapStartLevelReference = GameObject.Find("ScriptsHolder").GetComponent <WorldMapStartLevel>();
			}
			
			if (DemoTitleScreen_Ref == null)
			{
				DemoTitleScreen_Ref = GameObject.Find("ScriptsHolder").GetComponent <DemoTitleScreen>();
			}
			
			// Input is blocked during the intro movie and after a level has been started.
			if (DemoTitleScreen_Ref.introMovieStarted == false && levelStarted == false)
			{
				// Key presses are ignored while a path clip is mid-play, so a new move cannot
				// begin halfway through a walk.
				if (GetAnimState() == false)
				{
					if (Input.GetKeyDown(KeyCode.UpArrow))
						GetDestination("up");
					
					if (Input.GetKeyDown(KeyCode.DownArrow))
						GetDestination("down");
					
					if (Input.GetKeyDown(KeyCode.LeftArrow))
						GetDestination("left");
					
					if (Input.GetKeyDown(KeyCode.RightArrow))
						GetDestination("right");
					
					if (Input.GetKeyDown(KeyCode.Return))
					{
						// These checks also exclude Level_Armory1 and Level_Armory2, and
						// StartLevel further skips Level_23.
						if (currentLocationName.Contains("Armory") == false && currentLocationName.Contains("Level_Start") == false)
						{
							StartLevel(currentLocationName);					
						}
					}
				}
				
				// This sits outside the animation check, so the snap happens on the first frame
				// after AnimCallUpdateLocation, even if the clip has not finished.
				if (mustUpdateLocation == true)
				{
					UpdateCurrentLocation();
					mustUpdateLocation = false;
				}
				
				// While the pause object is shown, both texts are hidden. Otherwise Level_23 shows
				// the milestone text and the two armory nodes show the armory text.
				if (WorldMapPause_Ref.activeInHierarchy == false)
				{
					if (currentLocationName == "Level_23")
						TempForMileStone_1_ShowThankYou(true);
					else
						TempForMileStone_1_ShowThankYou(false);
					
					if (currentLocationName == "Level_Armory1" || currentLocationName == "Level_Armory2")
						SetArmoryNAText(true);
					else
						SetArmoryNAText(false);
				}
				else
				{
					SetArmoryNAText(false);
					TempForMileStone_1_ShowThankYou(false);
				}
			}
		}
	}
	
	private void StartLevel(string currentLocationName)
	{
		// Level_23 cannot be started, so Return there does nothing and the milestone text stays
		// visible.
		if (currentLocationName != "Level_23")
		{
			WorldMapStartLevelReference.Startlevel(currentLocationName);
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Enter_Exit",1);
			// Clearing currentAnimName makes GetAnimState report that no clip is playing.
			levelStarted = true;
			currentAnimName = null;
			SetArmoryNAText(false);
			TempForMileStone_1_ShowThankYou(false);
		}
	}
	
	void TempForMileStone_1_ShowThankYou(bool arg0_Value)
	{
		// The null checks let scenes without these text objects use this component.
		if (EndMileStone_1_Text_Ref == null) return;
		if (arg0_Value == true) EndMileStone_1_Text_Ref.SetActive(true);
		else EndMileStone_1_Text_Ref.SetActive(false);
	}
	
	void SetArmoryNAText(bool arg0_Value)
	{
		if (ArmoryNA_Text_Ref == null) return;
		if (arg0_Value == true) ArmoryNA_Text_Ref.SetActive(true);
		else ArmoryNA_Text_Ref.SetActive(false);
	}
	
	private bool GetAnimState()
	{
		// A clip counts as playing only while its time is strictly between 0 and its length.
		if (currentAnimName != null)
		if (GetComponent<Animation>()[currentAnimName].time > 0 && GetComponent<Animation>()[currentAnimName].time < GetComponent<Animation>()[currentAnimName].length)
			return true;
		else
			return false;
		else
			return false;
	}
	
	private void GetDestination(string arg0_Direction)
	{
		//UP
		if (arg0_Direction == "up")
		if (GameObject.Find (currentLocationName) != null)
		if (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().up != null)
		if (GameObject.Find (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().up.name).GetComponent <WorldMapLocationInfo>().levelLocked == false)
		{
			// The neighbour must exist and be unlocked, checked by finding it again by name.
			// Otherwise goToLocationName is left unchanged and nothing plays.
			Transform neighbour = GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().up;
			// Only the destination is recorded here; currentLocationName changes later, in
			// UpdateCurrentLocation.
			goToLocationName = neighbour.name;
			// Up and left name the clip from the neighbour to the current node and play it
			// backwards at -0.75, while down and right name it from current to neighbour and play
			// it forwards. For example, Level_3 with up neighbour Level_2 gives Level_2_To_3
			// played in reverse.
			string animName = "Level_" + neighbour.name.Split('_')[1] + "_To_" + currentLocationName.Split('_')[1];
			PlayThisAnimOnce(animName,-0.75f);
			ProjectReferenceClass.SoundManagerRef.AddFxSound("browse",1);
		}
		
		//DOWN
		if (arg0_Direction == "down")
		if (GameObject.Find (currentLocationName) != null)
		if (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().down != null)
		if (GameObject.Find (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().down.name).GetComponent <WorldMapLocationInfo>().levelLocked == false)
		{
			Transform neighbour = GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().down;
			goToLocationName = neighbour.name;
			string animName = "Level_" + currentLocationName.Split('_')[1] + "_To_" + neighbour.name.Split('_')[1] ;
			PlayThisAnimOnce(animName,0.75f);
			ProjectReferenceClass.SoundManagerRef.AddFxSound("browse",1);
		}
		
		//LEFT
		if (arg0_Direction == "left")
		if (GameObject.Find (currentLocationName) != null)
		if (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().left != null)
		if (GameObject.Find (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().left.name).GetComponent <WorldMapLocationInfo>().levelLocked == false)
		{
			Transform neighbour = GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().left;
			goToLocationName = neighbour.name;
			string animName = "Level_" + neighbour.name.Split('_')[1] + "_To_" + currentLocationName.Split('_')[1];
			PlayThisAnimOnce(animName,-0.75f);
			ProjectReferenceClass.SoundManagerRef.AddFxSound("browse",1);
		}
		
		//RIGHT
		if (arg0_Direction == "right")
		if (GameObject.Find (currentLocationName) != null)
		if (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().right != null)
		if (GameObject.Find (GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().right.name).GetComponent <WorldMapLocationInfo>().levelLocked == false)
		{
			Transform neighbour = GameObject.Find (currentLocationName).GetComponent <WorldMapLocationInfo>().right;
			goToLocationName = neighbour.name;
			string animName = "Level_" + currentLocationName.Split('_')[1] + "_To_" + neighbour.name.Split('_')[1] ;
			PlayThisAnimOnce(animName,0.75f);
			ProjectReferenceClass.SoundManagerRef.AddFxSound("browse",1);
		}
	}
	
	private void UpdateCurrentLocation()
	{
		if (currentLocationName == null)
		{
			currentLocationName = "Level_Start";
			// The character sits 0.355 units above the node's y position and keeps its own z.
			transform.position = new Vector3(GameObject.Find (currentLocationName).transform.position.x,GameObject.Find (currentLocationName).transform.position.y + 0.355f,transform.position.z);
		}
		
		// goToLocationName is never cleared, so any later update snaps the character again onto
		// that same node, which by then is also the current location.
		if (goToLocationName != null)
		{
			transform.position = new Vector3(GameObject.Find (goToLocationName).transform.position.x,GameObject.Find (goToLocationName).transform.position.y + 0.355f,transform.position.z);
			currentLocationName = goToLocationName;
		}
	}
	
	internal void PlayThisAnimOnce(string arg0_AnimName,float arg1_AnimSpeed)
	{
		// If the named clip is missing, the reverse name is used: Level_4_To_5 becomes
		// Level_5_To_4. Split indices 1 and 3 rely on that four-part name, and the speed sign is
		// flipped, so the reverse clip still walks the same way.
		if (GetComponent<Animation>()[arg0_AnimName] == null)
		{
			arg0_AnimName = "Level_" + arg0_AnimName.Split('_')[3] + "_To_" + arg0_AnimName.Split('_')[1];
			arg1_AnimSpeed = -arg1_AnimSpeed;
		}
		
		currentAnimName = arg0_AnimName;
		
		GetComponent<Animation>()[arg0_AnimName].speed = arg1_AnimSpeed;
		
		// A reversed clip starts from its end, and the next two lines keep time within 0 to length
		// before Play.
		if (arg1_AnimSpeed < 0) GetComponent<Animation>()[arg0_AnimName].time = GetComponent<Animation>()[arg0_AnimName].length;
		if (GetComponent<Animation>()[arg0_AnimName].time < 0) GetComponent<Animation>()[arg0_AnimName].time = 0;
		if (GetComponent<Animation>()[arg0_AnimName].time > GetComponent<Animation>()[arg0_AnimName].length) GetComponent<Animation>()[arg0_AnimName].time = GetComponent<Animation>()[arg0_AnimName].length;
		
		GetComponent<Animation>().Play(arg0_AnimName);
		// ClampForever holds the clip on its last pose after it ends, instead of looping.
		GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
	}
	
	void AnimCallUpdateLocation()
	{
		mustUpdateLocation = true;
	}
	
	private void OnEnable()
	{
		// Re-enabling the map object reopens input after a level was started.
		levelStarted = false;
	}
	
	private void OnDisable()
	{
		// Hides both texts whenever the character is disabled; otherwise only Update or StartLevel
		// clears them.
		SetArmoryNAText(false);
		TempForMileStone_1_ShowThankYou(false);
	}
}

/*
 * Runs a keyboard-driven two-choice dialog shown over the pause menu. The left and right arrows
 * move a wrapping highlight across the Text buttons, and Return acts on the current choice. Choice
 * 0 leaves for the start menu and choice 1 closes the dialog. What each does depends on whether
 * fromWorldMap was set before the dialog opened. Each time it is enabled, the highlight resets to
 * choice 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackToStartMenu : MonoBehaviour 
{
	private int currentButtonSelected;
	public GameObject[] buttonsArray_Ref;
	public Color normalButtonColor;
	public Color highLightedButtonColor;
	/// <summary>
	/// Chooses which Return branch runs; it is cleared after every Return, so the caller must set
	/// it again each time it opens the dialog.
	/// </summary>
	internal bool fromWorldMap;
	
	// Use this for initialization
	void Start () 
	{
		currentButtonSelected = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			// The index wraps, so moving left from the first button selects the last one.
			if(currentButtonSelected ==0)
			{
				currentButtonSelected = buttonsArray_Ref.Length-1;
			}
			else
			{
				currentButtonSelected--;
			}
			SelectCurrentButton();
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1, false);
		}
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			if(currentButtonSelected == buttonsArray_Ref.Length-1)
			{
				currentButtonSelected = 0;
			}
			else
			{
				currentButtonSelected++;
			}
			SelectCurrentButton();
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1, false);
		}
		if(Input.GetKeyDown(KeyCode.Return))
		{
			if(!fromWorldMap)
            {
				if (currentButtonSelected == 0)
				{
					// SetActive(false) does not stop this method; the calls below still run in
					// this frame.
					this.gameObject.SetActive(false);
					GameObject.Find("InfoScreenPauseMenu").GetComponent<NGUI_InfoPauseMenu>().pauseGame = false;
					GameObject.Find("ScriptsHolder").GetComponent<GameManager>().PrepareToLeaveLevelArea();
					// The flag is set before ReturnToStartMenu, so it is already true when that
					// call runs.
					GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().playerQuitLevel = true;
					GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().ReturnToStartMenu();
                    Debug.Log(Time.time + " ReturnToStartMenu()");
                }
				if(currentButtonSelected == 1)
				{
					this.gameObject.SetActive(false);
				}
			}
			else
			{
				if (currentButtonSelected == 0)
				{
					this.gameObject.SetActive(false);
					GameObject.Find("InfoScreenPauseMenu").GetComponent<NGUI_InfoPauseMenu>().pauseGame = false;
					GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().ReturnToStartMenu();
					GameObject.Find("WorldMapPause").SetActive(false);
                }
				if(currentButtonSelected == 1)
				{
					this.gameObject.SetActive(false);
					// Found through the parent's Transform, which, unlike GameObject.Find, also
					// finds inactive children.
					transform.parent.FindChild("WorldMapPause").GetComponent<WorldLevelPauseMenu>().StartThis();
				}
			}
			fromWorldMap = false;
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1, false);
		}
	}
	
	private void SelectCurrentButton()
	{
		for (int i=0; i<buttonsArray_Ref.Length; i++) 
		{
			if(i == currentButtonSelected)
			{
				buttonsArray_Ref[i].GetComponent<Text>().color = highLightedButtonColor;
			}
			else
			{
				buttonsArray_Ref[i].GetComponent<Text>().color = normalButtonColor;
			}
		}
	}
	
	private void OnEnable()
	{
		// Every time the dialog reopens, choice 1 is highlighted, so pressing Return at once
		// simply closes it.
		currentButtonSelected = 1;
		SelectCurrentButton();
		
	}
}

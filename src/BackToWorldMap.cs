/*
 * Runs a keyboard-driven confirm menu: left and right arrows move a wrapping highlight over the
 * Text buttons in buttonsArray_Ref, and Return acts on the highlighted one. Index 0 hides the
 * menu, unpauses the pause screen and sends the level back to the world map through the scripts
 * holder's components. Index 1 only hides the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackToWorldMap : MonoBehaviour 
{
	int currentButtonSelected;

	public GameObject[] buttonsArray_Ref;
	public Color normalButtonColor;
	public Color highLightedButtonColor;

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
			if(currentButtonSelected == 0)
			{
				// Wraps from the first button to the last, so with three buttons, 0 goes to 2.
				currentButtonSelected = buttonsArray_Ref.Length-1;
			} else {
				currentButtonSelected--;
			}
			SelectCurrentButton();
		}
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			if(currentButtonSelected == buttonsArray_Ref.Length-1)
			{
				currentButtonSelected = 0;
			} else {
				currentButtonSelected++;
			}
			SelectCurrentButton();

		}
		if(Input.GetKeyDown(KeyCode.Return))
		{
			if(currentButtonSelected == 0)
			{
				// Back to world map
				gameObject.SetActive(false);
				GameObject.Find("InfoScreenPauseMenu").GetComponent<NGUI_InfoPauseMenu>().pauseGame = false;
				GameObject.Find("ScriptsHolder").GetComponent<GameManager>().PrepareToLeaveLevelArea();
				GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().playerQuitLevel = true;
				GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().ReturnToWorldMap();
			}
			if(currentButtonSelected == 1)
			{
				gameObject.SetActive(false);
			}
			// The click plays on Return for any index, including ones with no action.
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1f,false);
		}
	}

	void SelectCurrentButton()
	{
		for(int i = 0; i < buttonsArray_Ref.Length; i++)
		{
			if(i == currentButtonSelected)
			{
				buttonsArray_Ref[i].GetComponent<Text>().color = highLightedButtonColor;
			} else {
				buttonsArray_Ref[i].GetComponent<Text>().color = normalButtonColor;
			}
		}
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1f,false);
	}
	
	void OnEnable()
	{
		// Each time the menu is shown, the highlight resets to index 1, so pressing Return without
		// moving just hides it. SelectCurrentButton also plays a click here.
		currentButtonSelected = 1;
		SelectCurrentButton();
	}
}

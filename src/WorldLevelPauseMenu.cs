/*
 * A keyboard-driven pause panel that runs only while its panel holder is active. Left and right
 * arrows move a wrapping selection over buttonsArray_Ref, recolouring each Text to mark the
 * choice, and Return acts on it. Index 0 unpauses through the sibling InfoScreenPauseMenu and
 * hides this object. Index 1 opens the survey page in the browser. Index 2 shows the
 * back-to-start-menu confirmation, flagged as coming from the world map, and hides the panel.
 * Start, StartThis and OnEnable all run the same reset, so every time the menu is shown the
 * selection returns to the first button and both info texts are hidden.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class WorldLevelPauseMenu : MonoBehaviour 
{
	public GameObject[] buttonsArray_Ref;
	public Color normalButtonColor;
	public Color highLightedButtonColor;
	private int currentButtonSelected;
	public GameObject backToStartMenuConfirm_Ref;
	public GameObject pannelHolder_Ref;
	public GameObject EndMileStone_1_Text_Ref;
	public GameObject ArmoryNA_Text_Ref;
	
	// Use this for initialization
	void Start () 
	{
		pannelHolder_Ref.SetActive(true);
		currentButtonSelected = 0;
		SelectCurrentButton ();
		EndMileStone_1_Text_Ref.SetActive(false);
		ArmoryNA_Text_Ref.SetActive(false);
	}

	internal void StartThis()
	{
		Start ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (pannelHolder_Ref.activeInHierarchy)
		{
			if (Input.GetKeyDown(KeyCode.LeftArrow))
			{
				// The selection wraps around: with three buttons, Left from index 0 goes to 2, and
				// Right from 2 goes back to 0.
				if (currentButtonSelected == 0)
					currentButtonSelected = buttonsArray_Ref.Length - 1;
				else
					currentButtonSelected-=1;
				
				SelectCurrentButton();
				
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1);
			}
			
			if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				if (currentButtonSelected == buttonsArray_Ref.Length - 1)
					currentButtonSelected = 0;
				else
					currentButtonSelected+=1;
				
				SelectCurrentButton();
				
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1);
			}
			
			if (Input.GetKeyDown(KeyCode.Return))
			{
				if (currentButtonSelected==0)
				{
					transform.parent.FindChild("InfoScreenPauseMenu").GetComponent<NGUI_InfoPauseMenu>().pauseGame=false;
					gameObject.SetActive(false);
				}
				
				if (currentButtonSelected==1)
				{
					GoToSurveyPage();
				}
				
				if (currentButtonSelected==2)
				{
					ShowBackToStartMenuConfirmation();
				}
				// The click sound plays on every Return, whatever index is selected.
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1);
			}
		}
	}
	
	private void SelectCurrentButton()
	{
		for (int a=0;a < buttonsArray_Ref.Length;a++)
		{
			if (a == currentButtonSelected)
				buttonsArray_Ref[a].GetComponent<Text>().color = highLightedButtonColor;
			else
				buttonsArray_Ref[a].GetComponent<Text>().color = normalButtonColor;
		}
	}
	
	private void ShowBackToStartMenuConfirmation()
	{
		backToStartMenuConfirm_Ref.SetActive(true);
		backToStartMenuConfirm_Ref.GetComponent <BackToStartMenu>().fromWorldMap = true;
		pannelHolder_Ref.SetActive(false);
	}
	
	private void GoToSurveyPage()
	{
		Application.OpenURL("https://sv.surveymonkey.com/r/SURVEY_ID");
	}
	
	private void OnEnable()
	{
		Start();
	}
}

/*
 * Drives a keyboard-operated pause panel: Escape opens it, the arrow keys move a highlighted text
 * button and Return acts on it, and Time.timeScale is held at 0 for as long as pauseGame is true.
 * Update waits for the start menu to close and lazily finds the fade animation, GameManager and
 * world-map objects. It then shows the panel, shows the two rule screens on the first pause after
 * the game has started, or moves the panel off screen. SelectCurrentButton recolours the buttons
 * from currentButtonSelected, and the two confirm methods swap the panel for a dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class NGUI_InfoPauseMenu : MonoBehaviour {

	internal bool pauseGame;

	GameObject WorldMapProjectPrefab16x9Reference;

	GameManager GameManager_Ref;

	public GameObject LevelPause_Ref;
	
	public GameObject WorldMapPause_Ref;

	public GameObject StartMenu_Ref;

	public GameObject Rules1_Ref;

	public GameObject Rules2_Ref;

	/// <summary>
	/// rule1ShownOnce_Done stops Rules1 from being reactivated on every paused frame, and
	/// rulesShownOnce_Done ends the rules sequence for good once Rules2 is closed.
	/// </summary>
	internal bool rule1ShownOnce_Done;

	internal bool rulesShownOnce_Done;

	public GameObject[] buttonsArray_Ref;
	
	public GameObject backToStartMenuConfirm_Ref;
	
	public GameObject worldMapBackConfirm_Ref;
	
	public Color normalButtonColor;
	
	public Color highLightedButtonColor;
	
	int currentButtonSelected;

	public GameObject EndMileStone_1_Text_Ref;
	
	public GameObject ArmoryNA_Text_Ref;
	
	FadeInOutLevelAnimationScript fadeInOutLevelAnimationScript_Ref;

	public GameObject Finished_Ref;
	
	
	// Use this for initialization
	void Start () {

		pauseGame = false;

		currentButtonSelected = 0;

	}
	
	// Update is called once per frame
	void Update () {

		// Nothing runs while the start menu is shown, not even the Escape check.
		if(StartMenu_Ref.activeInHierarchy)
		{
			return;
		}

		if(fadeInOutLevelAnimationScript_Ref == null)
		{
			fadeInOutLevelAnimationScript_Ref = GameObject.Find("FadeInOutAnimation").GetComponent<FadeInOutLevelAnimationScript>();
		}
		
		// On the frame GameManager is first found, the else branch is skipped, so pausing and
		// input start on the next frame.
		if(GameManager_Ref == null)
		{
			GameManager_Ref = GameObject.Find("ScriptsHolder").GetComponent<GameManager>();
		}
		else
		{

			if(WorldMapProjectPrefab16x9Reference == null)
			{
				WorldMapProjectPrefab16x9Reference = GameObject.Find("ScriptsHolder").GetComponent<DemoTitleScreen>().WorldMapProjectPrefab16x9_Ref;
			}

			if(pauseGame==true)
			{
				Time.timeScale = 0;
				transform.localPosition = new Vector3(0,0,0);

				if(WorldMapProjectPrefab16x9Reference.activeInHierarchy==false)
				{
												
					// The first pause after the game starts shows the rules instead of the menu.
					if(rulesShownOnce_Done==false && GameManager_Ref.gameStarted==true)
					{
						LevelPause_Ref.SetActive(false);

						if(rule1ShownOnce_Done==false)
						{
							Rules1_Ref.SetActive(true);
							ProjectReferenceClass.SoundManagerRef.AddFxSound("pop_general", 1.0f, false);
							rule1ShownOnce_Done=true;
						}


					}
					else 
					{
						
						// While either confirm dialog is open, the menu takes no arrow or Return
						// input.
						if(backToStartMenuConfirm_Ref.activeInHierarchy==false 
						   && worldMapBackConfirm_Ref.activeInHierarchy==false)
						{


							// Reopens the menu whenever it is hidden, for example after the rules
							// close, and moves the highlight back to the first button.
							if(LevelPause_Ref.activeInHierarchy==false)
							{

								LevelPause_Ref.SetActive(true);
								currentButtonSelected=0;
								SelectCurrentButton();

							}



							if(Input.GetKeyDown("up"))
							{
								// Up and down wrap around: with four buttons, up on index 0 goes
								// to 3, and down on 3 goes to 0.
								if(currentButtonSelected==0)
								{
									currentButtonSelected = buttonsArray_Ref.Length-1;
								}
								else
								{
									currentButtonSelected--;
								}
								
								SelectCurrentButton();

							}
							
							if(Input.GetKeyDown("down"))
							{
								if(currentButtonSelected==buttonsArray_Ref.Length-1)
								{
									currentButtonSelected = 0;
								}
								else
								{
									currentButtonSelected++;
								}
								SelectCurrentButton();
							}
							
							if(Input.GetKeyDown("left") || Input.GetKeyDown("right") )
							{
								// Left and right swap between paired buttons, 0 with 2 and 1 with
								// 3. The early return skips the rest of Update for this frame,
								// including the Return check.
								if(currentButtonSelected==0)
								{
									currentButtonSelected = 2;
									SelectCurrentButton();
									return;
								}
								
								if(currentButtonSelected==2)
								{
									currentButtonSelected = 0;
									SelectCurrentButton();
									return;
								}
								
								if(currentButtonSelected==1)
								{
									currentButtonSelected = 3;
									SelectCurrentButton();
									return;
								}
								
								if(currentButtonSelected==3)
								{
									currentButtonSelected = 1;
									SelectCurrentButton();
									return;
								}
								
							}
							
							if(Input.GetKeyDown("return"))
							{
								
								// Index 0 resumes, 1 and 2 open a confirm dialog, and 3 opens a
								// survey page. The click sound plays whichever index is chosen.
								if(currentButtonSelected==0)
								{
									pauseGame = false;
								}
								
								if(currentButtonSelected==1)
								{
									ShowBackToStartMenuConfirmation();
								}
								
								if(currentButtonSelected==2)
								{
									ShowBackToWorldMapMenuConfirmation();
								}
								
								if(currentButtonSelected==3)
								{
									GoToSurveyPage();
								}
								
								ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1.0f, false);
							}
						}
						
					}

				}//End if wold map not showing
				else
				{
					// When paused on the world map, this panel goes off screen and the world-map
					// pause that Escape activated is used instead.
					transform.localPosition = new Vector3(-9999,0,0);
				}
				
			}
			else
			{
				// The touch Pause screen keeps the time it stopped until it is closed.
				if(!GameManager_Ref.onPause)
					Time.timeScale = 1;
				transform.localPosition = new Vector3(9999,0,0);
			}

			
			if(fadeInOutLevelAnimationScript_Ref!=null)
			{
				// Escape and the rules keys only work after the fade has finished and while the
				// finished screen is hidden; otherwise any pause is cancelled.
				if(fadeInOutLevelAnimationScript_Ref.fadeInOutAnimDone==true
				   && Finished_Ref.activeInHierarchy==false
				   )
				{
		
						
					if(Input.anyKeyDown)
					{

						
						// Pausing is refused while any of these named objects is in the scene.
						if(Input.GetKeyDown("escape")
						   && !pauseGame
						   && GameObject.Find("BlockLockDrop") == null
						   && GameObject.Find("LevelComplete") == null
						   && GameObject.Find("BossPieces_Blue") == null
						   && GameObject.Find("BossPieces_Red") == null
						   && GameObject.Find("BossPieces_Purple") == null
						   )
						{
							pauseGame = true;

							if(WorldMapProjectPrefab16x9Reference.activeInHierarchy==true)
							{
								WorldMapPause_Ref.SetActive(true);
								LevelPause_Ref.SetActive(false);
							}

							EndMileStone_1_Text_Ref.SetActive(false);
							ArmoryNA_Text_Ref.SetActive(false);

							GameManager_Ref.showPauseOnceForLevel1 = true;

							currentButtonSelected=0;
							SelectCurrentButton();

						}
						
						if(Input.GetKeyDown("space") || Input.GetKeyDown("return") )
						{

							// Space or Return steps through the rules: Rules1 moves on to Rules2,
							// and closing Rules2 unpauses and marks the rules done. Before the
							// game starts, the key just unpauses.
							if(pauseGame==true  && rulesShownOnce_Done==false && WorldMapPause_Ref.activeInHierarchy==false)
							{

								if(GameManager_Ref.gameStarted==false)
								{
									pauseGame = false;
									return;
								}

								if(rulesShownOnce_Done==true)
								{
									pauseGame = false;
								}
								else
								{
									if(Rules1_Ref.activeInHierarchy==true)
									{
										Rules1_Ref.SetActive(false);
										Rules2_Ref.SetActive(true);
										ProjectReferenceClass.SoundManagerRef.AddFxSound("pop_general", 1.0f, false);
										return;
									}


									if(Rules2_Ref.activeInHierarchy==true)
									{
										Rules2_Ref.SetActive(false);
										pauseGame = false;
										rulesShownOnce_Done=true;
									}
								
								}

								ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1.0f, false);

							}
						}
					}
				}//End if fadeInAnimation complete
				else
				{
					pauseGame = false;
				}
			}
			
		}

	}//End Update



	/// <summary>
	/// Hides the pause menu so that the confirm dialog alone is shown; the input block in Update
	/// stays idle while the dialog is active.
	/// </summary>
	void ShowBackToWorldMapMenuConfirmation()
	{

		worldMapBackConfirm_Ref.SetActive(true);

		LevelPause_Ref.SetActive(false);
	}

	void ShowBackToStartMenuConfirmation()
	{
		backToStartMenuConfirm_Ref.SetActive(true);

		LevelPause_Ref.SetActive(false);
	}

	/// <summary>
	/// Highlights only the current index and resets every other button, so no stale highlight
	/// remains. Each call also plays the click sound.
	/// </summary>
	void SelectCurrentButton()
	{
		for(int q=0;q < buttonsArray_Ref.Length;q++)
		{
			if(q==currentButtonSelected)
			{
				buttonsArray_Ref[q].GetComponent<Text>().color = highLightedButtonColor;
			}
			else
			{
				buttonsArray_Ref[q].GetComponent<Text>().color = normalButtonColor;
			}
			
		}

		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1.0f, false);
	}

	void GoToSurveyPage()
	{
		Application.OpenURL("https://sv.surveymonkey.com/r/SURVEY_ID_PLACEHOLDER");
	}

	
}

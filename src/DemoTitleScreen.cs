/*
 * Runs a keyboard-driven title menu and the hand-off into the world map. Update moves a highlight
 * through mainMenuButtonsArray_Ref with the arrow keys, wrapping at both ends. Return acts on the
 * highlighted index: 0 hides the menu and starts the intro, 1 and 2 open web pages, and 3 shows
 * the quit confirmation panel. While that panel is active, the menu keys are ignored. Once the
 * intro has run for more than 0.2 seconds, Update switches the scene objects back on, starts a
 * fade and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoTitleScreen : MonoBehaviour
{
	public GameObject StartScreen_Ref;

	public GameObject FadeInOutAnimation_Ref;

	public GameObject WorldMapProjectPrefab16x9_Ref;

	public GameObject InGameCanvas_Ref;

	public GameObject QuitAppConfirmationPannel_Ref;

	public GameObject MainMenuButtons_Ref;

	public MovieTexture movTexture;

	public GameObject IntroMovie_Ref;

	internal bool introMovieStarted;

	private float introMoviePlayContor;

	private AudioSource aud;

	public Color normalButtonColor;

	public Color highLightedButtonColor;

	public GameObject[] mainMenuButtonsArray_Ref;

	private int currentButtonSelected;

	private void Start()
	{
		DemoTitleScreenStart();
	}

	private void Update()
	{
		if (!QuitAppConfirmationPannel_Ref.activeInHierarchy)
		{
			if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				// Up from index 0 wraps to the last button (3 with four buttons), and Down from
				// the last button wraps back to 0.
				if (currentButtonSelected == 0)
				{
					currentButtonSelected = mainMenuButtonsArray_Ref.Length - 1;
				}
				else
				{
					currentButtonSelected--;
				}
				SelectCurrentButton();
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1f, loop: false);
			}
			if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				if (currentButtonSelected == mainMenuButtonsArray_Ref.Length - 1)
				{
					currentButtonSelected = 0;
				}
				else
				{
					currentButtonSelected++;
				}
				SelectCurrentButton();
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1f, loop: false);
			}
			if (Input.GetKeyDown(KeyCode.Return))
			{
				if (currentButtonSelected == 0)
				{
					MainMenuButtons_Ref.SetActive(value: false);
					// The flag check keeps a repeated Return from restarting a sequence that is
					// already running.
					if (!introMovieStarted)
					{
						StartIntroMovie();
					}
				}
				if (currentButtonSelected == 1)
				{
					GoToGreenlightPage();
				}
				if (currentButtonSelected == 2)
				{
					GoToSurveyPage();
				}
				if (currentButtonSelected == 3)
				{
					RequestQuitApp();
				}
			}
		}
		if (introMovieStarted)
		{
			// Frame times add up in introMoviePlayContor, so the swap happens on the first frame
			// after 0.2 seconds in total.
			introMoviePlayContor += Time.deltaTime;
			if (introMoviePlayContor > 0.2f)
			{
				IntroMovie_Ref.SetActive(value: false);
				InGameCanvas_Ref.SetActive(value: true);
				FadeInOutAnimation_Ref.SetActive(value: true);
				FadeInOutAnimation_Ref.GetComponent<FadeInOutLevelAnimationScript>().animState_ToWhite = false;
				FadeInOutAnimation_Ref.GetComponent<FadeInOutLevelAnimationScript>().animState_ToBlack = false;
				FadeInOutAnimation_Ref.GetComponent<FadeInOutLevelAnimationScript>().NeedToFadeToWhite();
				WorldMapProjectPrefab16x9_Ref.SetActive(value: true);
				introMovieStarted = false;
				GetComponent<WorldMapStartLevel>().soundStartedOnce = false;
				// Disabling the component stops Update, so neither the menu keys nor the timer are
				// handled again while it stays disabled.
				base.transform.GetComponent<DemoTitleScreen>().enabled = false;
			}
		}
	}

	private void GoToGreenlightPage()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1f, loop: false);
		Application.OpenURL("https://community.example/sharedfiles/filedetails/?id=0000000");
	}

	private void RequestQuitApp()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1f, loop: false);
		QuitAppConfirmationPannel_Ref.SetActive(value: true);
	}

	private void GoToSurveyPage()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1f, loop: false);
		Application.OpenURL("https://survey.example/r/SURVEY_ID");
	}

	/// <summary>
	/// Turns off the start screen, in-game canvas, fade object and world map. Update turns the last
	/// three back on once the timer passes 0.2 seconds.
	/// </summary>
	private void StartIntroMovie()
	{
		StartScreen_Ref.SetActive(value: false);
		InGameCanvas_Ref.SetActive(value: false);
		FadeInOutAnimation_Ref.SetActive(value: false);
		WorldMapProjectPrefab16x9_Ref.SetActive(value: false);
		introMovieStarted = true;
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click", 1f, loop: false);
	}

	/// <summary>
	/// Every entry in mainMenuButtonsArray_Ref needs a Text component. The selected entry gets
	/// highLightedButtonColor and all others get normalButtonColor.
	/// </summary>
	private void SelectCurrentButton()
	{
		for (int i = 0; i < mainMenuButtonsArray_Ref.Length; i++)
		{
			if (i == currentButtonSelected)
			{
				mainMenuButtonsArray_Ref[i].GetComponent<Text>().color = highLightedButtonColor;
			}
			else
			{
				mainMenuButtonsArray_Ref[i].GetComponent<Text>().color = normalButtonColor;
			}
		}
	}

	/// <summary>
	/// Returns to the menu state: intro flag off, timer at 0, and selection on the first button
	/// with its highlight applied.
	/// </summary>
	internal void DemoTitleScreenStart()
	{
		introMovieStarted = false;
		introMoviePlayContor = 0f;
		StartScreen_Ref.SetActive(value: true);
		currentButtonSelected = 0;
		MainMenuButtons_Ref.SetActive(value: true);
		SelectCurrentButton();
	}
}

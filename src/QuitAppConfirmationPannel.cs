/*
 * Two-option confirmation panel driven by the keyboard. Left and right arrows move the selection
 * with wraparound and recolor the button labels. Return hides the panel at index 0 and quits the
 * application at index 1. Every key press plays a click sound.
 */
using UnityEngine;

public class QuitAppConfirmationPannel : MonoBehaviour {

	// Use this for initialization
				public Color normalButtonColor;
				/// <summary>
				/// Only element 0 is used as the highlight color.
				/// </summary>
				public Color [] highLightedButtonColor;
				public GameObject [] buttonsArray_Ref;
				int currentButtonSelected;

	void Start () {
		currentButtonSelected = 0;

		SelectCurrentButton();
	}

	/// <summary>
	/// Every entry in buttonsArray_Ref needs a UI Text component; the selected one gets the
	/// highlight color and all others get normalButtonColor.
	/// </summary>
	void SelectCurrentButton()
	{
		for(int i = 0; i < buttonsArray_Ref.Length; i++)
		{
			if(i == currentButtonSelected)
			{
			    buttonsArray_Ref[i].GetComponent<UnityEngine.UI.Text>().color = highLightedButtonColor[0];
			}else{
				buttonsArray_Ref[i].GetComponent<UnityEngine.UI.Text>().color = normalButtonColor;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	



		if(Input.GetKeyDown(KeyCode.LeftArrow)){

			// Wraps around: with two buttons, Left from index 0 goes to 1.
			if(currentButtonSelected == 0){
				currentButtonSelected = buttonsArray_Ref.Length-1;
			}else{
				currentButtonSelected--;
			}


			SelectCurrentButton();

            ProjectReferenceClass.SoundManagerRef.AddFxSound("Click");
		}

		if(Input.GetKeyDown(KeyCode.RightArrow)){
			
			// Right from the last index wraps to 0.
			if(currentButtonSelected == buttonsArray_Ref.Length-1){
				currentButtonSelected = 0;
			}else{		
				currentButtonSelected++;
			}

            SelectCurrentButton();

            ProjectReferenceClass.SoundManagerRef.AddFxSound("Click");

		}

		// Indices above 1 do nothing on Return, but the click still plays.
		if(Input.GetKeyDown(KeyCode.Return)){
			
			if(currentButtonSelected == 0){
				
				//back to previous pannel
				gameObject.SetActive(false);
				
			}
			if(currentButtonSelected == 1){
				
				Application.Quit();
				
			}

            ProjectReferenceClass.SoundManagerRef.AddFxSound("Click");
		}

	}
}

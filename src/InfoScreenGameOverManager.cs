/*
 * Handles keyboard choice on the game-over screen, but only while it sits at local x 0. The first
 * frame there selects and enlarges button 1. Left and right arrows step through buttonsArray_Ref
 * with wrap-around. Return on button 0 goes back to the world map, and on button 1 retries the
 * level. Either choice then moves the screen to x 9999 and re-arms that first-frame selection.
 */
using UnityEngine;

public class InfoScreenGameOverManager : MonoBehaviour {

	/// <summary>
	/// The buttons array to select with up down from keyboard
	/// </summary>
	public GameObject[] buttonsArray_Ref;
	
	/// <summary>
	/// The current button selected.
	/// </summary>
	private int currentButtonSelected;
	
	/// <summary>
	/// The set button once bool
	/// </summary>
	private bool setButtonOnce;
	
	// Use this for initialization
	void Start () {
				currentButtonSelected=1;
	}
	
	// Update is called once per frame
	void Update () {
	if(transform.localPosition.x==0)
		{
			if(setButtonOnce==false)
			{
				currentButtonSelected=1;
				SelectCurrentButton();
				setButtonOnce=true;
			}
			
			if(Input.GetKeyDown(KeyCode.LeftArrow)){
				// Wraps around: with three buttons, left from 0 selects 2.
				if(currentButtonSelected==0)
				{
					currentButtonSelected=buttonsArray_Ref.Length-1;
				}
				else
				{
					currentButtonSelected=currentButtonSelected-1;
				}
				SelectCurrentButton();
			}
			
			if(Input.GetKeyDown(KeyCode.RightArrow)){
				if(currentButtonSelected==(buttonsArray_Ref.Length-1))
				{
					currentButtonSelected=0;
				}
				else
				{
					currentButtonSelected=currentButtonSelected+1;
				}
				SelectCurrentButton();
			}
			
			if(Input.GetKeyDown(KeyCode.Return)){
				
				if(currentButtonSelected==0)
				{
					GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().ReturnToWorldMap();
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1,false);
					// Leaving x 0 stops all input handling here until the screen returns.
					transform.localPosition=new Vector3(9999,0,0);
					setButtonOnce=false;
				}
				if(currentButtonSelected==1)
				{
					GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().LevelTryAgain();
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1,false);
					transform.localPosition=new Vector3(9999,0,0);
					setButtonOnce=false;
				}
				
			}
		}
	}
	
	/// <summary>
	/// The select current button.
	/// </summary>
	void SelectCurrentButton(){
		for(int i=0;i<buttonsArray_Ref.Length;i++)
		{
			// The chosen button is scaled to 1.5 and every other one is reset to 1, so only one
			// shows enlarged.
			if(i==currentButtonSelected)
				buttonsArray_Ref[i].GetComponent<RectTransform>().localScale=new Vector3(1.5f,1.5f,1.5f);
			else
				buttonsArray_Ref[i].GetComponent<RectTransform>().localScale=Vector3.one;
		}
		
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1,false);
	}
}

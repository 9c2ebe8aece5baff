/*
 * Tracks progress toward a per-level bonus score target, shown as a label and a filling Image.
 * Update sets the target and the widget visibility once, until another script clears
 * updateOnceOnStart. UpdatePerfectPlayStatus is called from Update and from
 * NumberComposer.UpdateScore; it refreshes the bar and shows a notice the first time the target is
 * reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerfectPlayManager : MonoBehaviour {

	float perfectPlayTarget;

	public GameObject TargetPerfectPlayHolder_Ref;

	public Text NGUILabelScoreReference;

	public Text LabelTargetPerfectPlayReference;

	public Image PerfectPlayCurrentReference;

	internal bool updateOnceOnStart;

	internal bool perfectPlayAchieved;
	bool perfectPlayNotificationShown; 


	public GameObject perfectPlayNoticeReference;
	//------------------------------------------------------------------------------------------
	// Use this for initialization
	void Start () {

		perfectPlayTarget = 100.0f;

		updateOnceOnStart = false;
		perfectPlayAchieved = false;
		perfectPlayNotificationShown = false;


	}

	//------------------------------------------------------------------------------------------
	void Update () {

		if(updateOnceOnStart==false)
		{
			// Levels 1, 2, 4 and 5 get targets of 140, 160, 400 and 550. Any other level keeps the
			// 100 set in Start, and level 3 hides the target widgets.
			if(ProjectReferenceClass.currentLevel==1)
			{
				perfectPlayTarget = 140.0f;
			}
			if(ProjectReferenceClass.currentLevel==2)
			{
				perfectPlayTarget = 160.0f;
			}
			if(ProjectReferenceClass.currentLevel==4)
			{
				perfectPlayTarget = 400.0f;
			}
			if(ProjectReferenceClass.currentLevel==5)
			{
				perfectPlayTarget = 550.0f;
			}
			if(ProjectReferenceClass.currentLevel==3)
			{
				LabelTargetPerfectPlayReference.enabled = false;
				PerfectPlayCurrentReference.enabled = false;

				TargetPerfectPlayHolder_Ref.GetComponent<Image>().enabled = false;

			}
			else
			{
				LabelTargetPerfectPlayReference.enabled = true;
				PerfectPlayCurrentReference.enabled = true;
				TargetPerfectPlayHolder_Ref.GetComponent<Image>().enabled = true;
			}

			perfectPlayAchieved = false;
			perfectPlayNotificationShown = false;

			UpdatePerfectPlayStatus();
			updateOnceOnStart = true;
		}

	}//End Update

	//------------------------------------------------------------------------------------------
	internal void UpdatePerfectPlayStatus()
	{
		LabelTargetPerfectPlayReference.text = "Bonus\nTarget:\n" + perfectPlayTarget.ToString();

		// The score is parsed from the label, which must hold an integer. For a score of 70 and a
		// target of 140, the fill is 0.08 + 0.595 × 0.5 = 0.3775; at the target it is 0.675.
		PerfectPlayCurrentReference.fillAmount  = 0.08f + (0.595f * System.Convert.ToInt32(NGUILabelScoreReference.text) / perfectPlayTarget);

		if(System.Convert.ToInt32(NGUILabelScoreReference.text) >= perfectPlayTarget)
		{
			//target reach!
			perfectPlayAchieved = true;

			// The notice and its sound fire once, until Update resets the flag.
			if(perfectPlayNotificationShown==false)
			{
				//show picture notice
				GameObject clonedPerfectPlayNotice = GameObject.Instantiate(perfectPlayNoticeReference);
				clonedPerfectPlayNotice.transform.parent =  GameObject.Find("TargetPerfectPlay").transform;
				clonedPerfectPlayNotice.transform.localPosition = new Vector3(0.0f, 140.0f, 0.0f);

				//play sound
				ProjectReferenceClass.SoundManagerRef.AddFxSound("PerfectPlay", 1.0f, false);

				perfectPlayNotificationShown = true;
				Debug.Log(Time.time +" SHOW PerfectPlay notification !!!");
			}


		}

	}

	//------------------------------------------------------------------------------------------

}

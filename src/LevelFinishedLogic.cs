/*
 * Plays the finish sound and starts a 4-second countdown each time it is enabled. Below zero, it
 * loads the LevelComplete interface and deactivates itself, so enabling it again restarts the
 * delay.
 */
using UnityEngine;

public class LevelFinishedLogic : MonoBehaviour {
	private float delayShowEndLevelScreenTimer_Contor;
	private float delayShowEndLevelScreenTimer_Value;
	
	// Use this for initialization
	void Start () {
		delayShowEndLevelScreenTimer_Value = 4.0f;
		delayShowEndLevelScreenTimer_Contor = delayShowEndLevelScreenTimer_Value;
	}
	
	// Update is called once per frame
	void Update () {
		delayShowEndLevelScreenTimer_Contor -= Time.deltaTime;
		if (delayShowEndLevelScreenTimer_Contor < 0) {
			ProjectReferenceClass.GameManagerReference.LoadInterface("LevelComplete", "gameOver");
			gameObject.SetActive(false);
		}
	}

	void OnEnable() {
		delayShowEndLevelScreenTimer_Value = 4.0f;
		delayShowEndLevelScreenTimer_Contor = delayShowEndLevelScreenTimer_Value;
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Finish2",1.0f,false);
	}
}

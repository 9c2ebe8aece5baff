/*
 * Destroys its GameObject once timer counts down to zero, and stops counting while
 * NGUI_InfoPauseMenu reports pauseGame.
 */
using UnityEngine;

public class DestoryThisInTime : MonoBehaviour
{
	public float timer;

	private NGUI_InfoPauseMenu NGUI_InfoPauseMenuReference;

	private void Start()
	{
	}

	private void FixedUpdate()
	{
		// The first FixedUpdate only looks up the pause menu and returns, so counting starts on
		// the next one.
		if (NGUI_InfoPauseMenuReference == null)
		{
			NGUI_InfoPauseMenuReference = GameObject.Find("ScriptsHolder").GetComponent<GameManager>().InfoScreenPauseMenu_Ref.GetComponent<NGUI_InfoPauseMenu>();
			return;
		}
		if (!NGUI_InfoPauseMenuReference.pauseGame)
		{
			timer -= Time.fixedDeltaTime;
		}
		if (timer <= 0f)
		{
			Object.Destroy(base.transform.gameObject);
		}
	}
}

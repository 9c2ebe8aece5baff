/*
 * Activates its object on StartAnimation; AnimComplete destroys it 0.5 seconds later.
 */
using UnityEngine;

public class BlockLockAnimationComplete : MonoBehaviour {

	internal void AnimComplete()
	{
		Destroy(gameObject,0.5f);
	}

	public void StartAnimation()
	{
		Debug.Log("START ANIMATION");
		this.gameObject.SetActive(true);
	}
}

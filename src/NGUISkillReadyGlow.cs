using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles the Image between white and to_LerpDestination about once per second while thisMustGlow
/// is set, and hides it otherwise.
/// </summary>
public class NGUISkillReadyGlow : MonoBehaviour {
	internal bool thisMustGlow;

	bool startBlink;

	Image UISpriteReference;

	Color lerpedColor = Color.white;
	
	public Color to_LerpDestination;

	private float lerpContorValue;
	private float lerpContorTimer;

	// Use this for initialization
	void Start () {
		thisMustGlow = true;
		lerpContorValue = 1;
		lerpContorTimer = lerpContorValue;
	}

	// Update is called once per frame
	void Update () {
		if(UISpriteReference == null){ UISpriteReference = transform.GetComponent<Image>(); }
		if(thisMustGlow){
			UISpriteReference.enabled = true;

			// The direction is read from the colour shown: on the destination it heads back to white,
			// on white to the destination.
			if(UISpriteReference.color == to_LerpDestination){
				startBlink = false;
			}
			if(UISpriteReference.color == Color.white){
				startBlink = true;
			}
			lerpContorTimer -= Time.deltaTime;
			if(lerpContorTimer < 0){
				if(startBlink){
					// With t = 1, Lerp returns its second argument outright, so the colour jumps
					// instead of fading.
					lerpedColor =  Color.Lerp(Color.white,to_LerpDestination,1);
				}else{
					lerpedColor =  Color.Lerp(to_LerpDestination,Color.white,1);
				}
				lerpContorTimer = lerpContorValue;
			}

			UISpriteReference.color = lerpedColor;
		}else{
			UISpriteReference.enabled = false;
		}
	}
}

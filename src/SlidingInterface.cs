/*
 * Scrolls this object up and down with a drag of the first touch, clamped between min and max.
 * After release it keeps drifting with a slowing fling, and bounces back with a tween if it ends
 * out of range. All input is ignored while a purchase or confirmation popup exists.
 */
using UnityEngine;

public class SlidingInterface : MonoBehaviour {

	float speed;
	Vector2 oldTouchDelta;
	float goalGrid;
	float goal;
	
	bool autoScroll;
	float autoScrollSpeed;
	
	public float min = 0;
	public float max;
	
	// Use this for initialization
	void Start () {
		speed = 1;
		goalGrid = 0.6f;
		oldTouchDelta = new Vector2();
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.Find("PopUp_Buy") == null && GameObject.Find("PopUp_Are_U_Sure") == null) {
			
			if(Input.touchCount > 0){
				
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
					
					Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
					
					oldTouchDelta = touchDeltaPosition;
					

					// The drag scales with screen height: a 40-pixel move on an 800-pixel screen
					// gives 40 × 25 / 800 = 1.25 units.
					float moveY = (touchDeltaPosition.y * 25) / Screen.height;
					
					if(transform.position.y + moveY < min){
						transform.position = new Vector3(transform.position.x, min, transform.position.z);
					} else if(transform.position.y + moveY > max) {
						transform.position = new Vector3(transform.position.x, max, transform.position.z);

					} else {
						transform.Translate(0, moveY, 0);
					}
				}
				// Any touch stops the fling; on the release frame the block below turns it back
				// on.
				autoScroll = false;
			}
			
			if(Input.touchCount > 0){
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					autoScroll = true;
					// The last Moved delta becomes the fling speed, and it is reset so that a tap
					// with no movement starts no fling.
					autoScrollSpeed = oldTouchDelta.y;
					oldTouchDelta = new Vector2();
				}
				
			}
			if(autoScroll){
				if(transform.position.y < max){
					if(transform.position.y > min){
						// Lerp at 0.03 removes 3% of the speed each frame, so the drift slows
						// geometrically.
						float speedLoss = Mathf.Lerp(0, autoScrollSpeed, 0.03f);
						autoScrollSpeed -= speedLoss; 
						transform.Translate(0,(autoScrollSpeed)*speed/5 * 0.03f,0);
						// Returning while strictly inside the range keeps the fling going on later
						// frames; at exactly min or max the fling ends with no tween.
						return;
					}
				}

				if(transform.position.y > max){
					ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", gameObject, 0, max, 0, 0.5f, iTween.EaseType.bounce.ToString(), "OnCompleteTween", 0);
				}

				if(transform.position.y < min){
					ProjectReferenceClass.CustomTweenRef.CustomTweenType("MoveTo", gameObject, 0, min, 0, 0.5f, iTween.EaseType.bounce.ToString(), "OnCompleteTween", 0);
				}
				
				autoScroll = false;
			}		
		}
	}
}

using UnityEngine;

/// <summary>
/// Scales the object up while the primary button is held over it, and back to its start size when
/// released or moved off.
/// </summary>
public class OnHoverTweenAnimation : MonoBehaviour {

	public float scaleFactor;
	
	private bool tweenStarted;
	private bool tweenCanPlay;
	
	Vector3 initialScale;

	// Use this for initialization
	void Start () {
		tweenCanPlay = true;
		tweenStarted = false;
		initialScale = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		

		RaycastHit hit;
		Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
		
		// Nothing under the pointer still lets a scaled-up object go back to its start size.
		if (Physics.Raycast (ray, out hit) || tweenCanPlay==false)
		{
			
			//Check if the left Mouse button is down
			if (Input.GetButton ("Fire1"))
			{
				
				// The match is by name, so any collider sharing this object's name also triggers
				// the tween.
				if(hit.collider != null && hit.collider.name==gameObject.name)
				{
					if(tweenCanPlay)
					{
						ProjectReferenceClass.CustomTweenRef.CustomTweenType("ScaleTo", gameObject, initialScale.x * scaleFactor, initialScale.y * scaleFactor, initialScale.z * scaleFactor, 1.0f,iTween.EaseType.elastic.ToString(), "OnCompleteTween", 0.0f, string.Empty);

						// The flag stops the tween restarting every frame while the button stays
						// held.
						tweenCanPlay = false;
					}
					
				}
				else
				{
					if(tweenCanPlay==false)
					{
						ProjectReferenceClass.CustomTweenRef.CustomTweenType("ScaleTo", gameObject, initialScale.x, initialScale.y, initialScale.z, 1.0f,iTween.EaseType.elastic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
					
						tweenCanPlay = true;
					}
				}
			}
			else
			{
				if(tweenCanPlay==false)
				{
					ProjectReferenceClass.CustomTweenRef.CustomTweenType("ScaleTo", gameObject, initialScale.x, initialScale.y, initialScale.z, 1.0f,iTween.EaseType.elastic.ToString(), "OnCompleteTween", 0.0f, string.Empty);
					tweenCanPlay = true;
				}
			}
			
		} 
		
		
	}//End update
	
}

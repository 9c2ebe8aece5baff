/*
 * When thisMustBeBigger is set from outside, spawns a copy of flashPointsReference at a fixed spot
 * picked by a digit in this object's name, then hides the Text and its Outline for half a second
 * before showing them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class NGUIMakeBiggerInTime : MonoBehaviour {
	Text UISpriteReference;
	Outline UIOutlineScript;

	public bool thisMustBeBigger;

	public GameObject flashPointsReference;

	private float hideSpriteTimer_Value;
	private float hideSpriteTimer_Contor;
	
	// Use this for initialization
	void Start () {
		hideSpriteTimer_Value = 0.5f;
		hideSpriteTimer_Contor = hideSpriteTimer_Value;
	}
	
	// Update is called once per frame
	void Update () {
		if(UIOutlineScript == null){ UIOutlineScript = transform.GetComponent<Outline>(); }
		// The Text is found on one frame and the timer runs from the next; since Start sets the
		// count to its limit, the text is hidden for one frame first.
		if(UISpriteReference == null){ UISpriteReference = transform.GetComponent<Text>(); }
		else{
			if(hideSpriteTimer_Contor <= hideSpriteTimer_Value){
				hideSpriteTimer_Contor += Time.deltaTime;

				UISpriteReference.enabled = false;
				UIOutlineScript.enabled = false;
			}else{
				UISpriteReference.enabled = true;
				UIOutlineScript.enabled = true;
			}
		}

		if(thisMustBeBigger){
			if(flashPointsReference != null){
				GameObject flashPoints = Instantiate(flashPointsReference);

				// The name is tested for 1, 3, 2 and 5 in that order, and a later match overrides
				// an earlier one, so "15" lands at the "5" spot; a name with none of them keeps
				// the prefab's own position.
				if(transform.name.Contains("1")){
					flashPoints.transform.position = new Vector3(4.4f,-0.3f,-2.0f);
				}

				if(transform.name.Contains("3")){
					flashPoints.transform.position = new Vector3(4.4f,4.12f,-2.0f);
				}

				if(transform.name.Contains("2")){
					flashPoints.transform.position = new Vector3(4.4f,1.9f,-2.0f);
				}

				if(transform.name.Contains("5")){
					flashPoints.transform.position = new Vector3(4.4f,-2.512f,-2.0f);
				}
			}

			thisMustBeBigger = false;
			hideSpriteTimer_Contor = 0.0f;
		}
	}
}

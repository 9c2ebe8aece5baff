using UnityEngine;

public class AutoEquipAllItems : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reapplies the saved property list to the customization manager on ScriptsHolder.
	/// </summary>
	internal void StartThis()
	{		
		GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().UpdateSavedObjects(ProjectReferenceClass.SavedPropertiesList);
	}
}

using UnityEngine;

/// <summary>
/// All methods are empty, so calling CallChartBoostAdd does nothing.
/// </summary>
public class ShowChartBoostAdd : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void CallChartBoostAdd(){
	}
}

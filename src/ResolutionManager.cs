using UnityEngine;

/// <summary>
/// Moves the edge markers outward by diff times the number of extra columns. With 1 column and diff
/// 1, the right edge goes to 3.332564 and the left edge to -3.332564.
/// </summary>
public class ResolutionManager : MonoBehaviour {

	// Use this for initialization
	int numberOfAditionalColumns;
	internal bool setOnce;
	float diff;
	void Start () {
		numberOfAditionalColumns = 0;
		setOnce = false;
		diff = 1;
	}
	
	// Update is called once per frame
	void Update () {

		//hard coded,developer can change number of cubes in inspector but need to take care of positionning
		numberOfAditionalColumns = 1;


		if(!setOnce){
			SetNumberOfColumns();
			setOnce = true;
		}

	}

	void SetNumberOfColumns(){

		float initialRightPos = 2.332564f;

		MeshRenderer [] allCubes = GameObject.Find("AddColumnsHolder").GetComponentsInChildren<MeshRenderer>( );
		for(int i = 0; i < allCubes.Length; i++){

			if(allCubes[i].name.Contains("Cube")){
				// Cube names must contain "_" followed by an integer, as in Cube_2. Otherwise the
				// conversion throws.
				if(System.Convert.ToInt32(allCubes[i].name.Split('_')[1]) > numberOfAditionalColumns ){
					allCubes[i].enabled = false;
				}else{
					allCubes[i].enabled = true;

				}
			}
		}

		//Adapt positions of left and side columns (don't touch above and bottom columns)
		if(GameObject.Find("EdgeRight") != null)
		GameObject.Find("EdgeRight").transform.position = new Vector3(initialRightPos + (diff * numberOfAditionalColumns),GameObject.Find("EdgeRight").transform.position.y,GameObject.Find("EdgeRight").transform.position.z);

		if(GameObject.Find("EdgeLeft") != null)
		GameObject.Find("EdgeLeft").transform.position = new Vector3(-initialRightPos - (diff * numberOfAditionalColumns),GameObject.Find("EdgeLeft").transform.position.y,GameObject.Find("EdgeLeft").transform.position.z);
	}


	void OnGUI(){
	}

}

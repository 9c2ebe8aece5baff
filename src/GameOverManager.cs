using UnityEngine;

/// <summary>
/// Shows the game-over screen once, then moves the explosion away and destroys it, together with
/// this object.
/// </summary>
public class GameOverManager : MonoBehaviour {
	
	/// <summary>
	/// The info screen game over holder reference.
	/// </summary>
	private GameObject InfoScreenGameOverHolderReference;
	
	/// <summary>
	/// The game over explosion reference.
	/// </summary>
	private GameObject GameOverExplosionReference;
	
	/// <summary>
	/// The show end screen once bool.
	/// </summary>
	private bool showEndScreenOnce;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		
		// Keeps searching each frame until the holder exists in the scene.
		if(InfoScreenGameOverHolderReference==null){
			InfoScreenGameOverHolderReference=GameObject.Find("InfoScreenGameOverHolder");			
		}
		else
		{
			if(!showEndScreenOnce)
			{
				// If the player quit on purpose, the end screen stays off-screen.
				if(!GameObject.Find("ScriptsHolder").GetComponent<WorldMapStartLevel>().playerQuitLevel)
					InfoScreenGameOverHolderReference.transform.localPosition = new Vector3(0,0,0);
					
				showEndScreenOnce=true;
			}
			else
			{
				FadeGameOverExplosionOutOfScreen();
			}
		}
	}
	
	/// <summary>
	/// The explosion is destroyed when fade is done
	/// </summary>
	void FadeGameOverExplosionOutOfScreen()
	{
		if(GameOverExplosionReference==null)
		{
			GameOverExplosionReference=GameObject.Find("GameOverAnimation(Clone)");			
		}
		else
		{
			// Moves the explosion away at 10 units per second until z reaches 20, about 2 seconds
			// starting from 0.
			if(GameOverExplosionReference.transform.position.z<20)
			{
				GameOverExplosionReference.transform.position=new Vector3(0,0,GameOverExplosionReference.transform.position.z+Time.deltaTime*10);
			}
			else
			{
				Destroy(GameOverExplosionReference);
				Destroy(this.gameObject);
			}
		}
	}
}

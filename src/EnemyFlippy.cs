using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// controls the object FlippyEnemies:
/// sets the variables of the enemey
/// detects collisions with colliders and destroys them if needed
/// sets the "killed" state to the enemey, so it will die
/// changes its color after a specific time interval.
/// </summary>
public class EnemyFlippy : Enemy {
	private int points=0;

	/// <summary>
	/// Defines the time between color changes
	/// </summary>
	private float changeTime;
	private float currentTime;
	/// <summary>
	/// Defines the current color of the flippy, used to decide the next color
	/// and the right color swith
	/// </summary>
	private float currentColor;

	void Start() {
		points = 200;
		SetParams();
		changeTime = ProjectReferenceClass.CustomVariablesRef.FlippyChangeTime;
		//puts a random offset in the current time, so the colors does not change alla at the same time
		currentTime = Random.Range(0f, changeTime);
		// The int overload returns 0 to FlippyNumberOfColors - 1, so the first colour is never the
		// upper bound.
		currentColor = Random.Range(0, ProjectReferenceClass.CustomVariablesRef.FlippyNumberOfColors);
	}
	
	//Destroys enemies and creates little spheres in the color of the collider
	//fires return shoots when the collision is with an orb with an opposite color than the enemey
	public override void OnTriggerEnter(Collider other) {
		base.OnTriggerEnter (other);
		// is the incoming shoot the same color than the enemy?
		if (other.name.Contains(color) && gameObject.name.Contains(color))
		{
			ProjectReferenceClass.ScoreManagerRef.UpdateChain();
			Destroy(other.gameObject);
			EnemyKilled();
			return;
		}
		// Order matters: a same-colour hit is checked first, then the player, and anything left
		// that is not excluded below is parried.
		if (other.name == "Player") 
		{
			PlayerHit();	
			return;
		}		
		// If it's not a shoot, it is an orb, and creates a return shoot.		
		if (!other.name.Contains("Line") && !other.GetComponent<Collider>().name.Contains("ReturnShoot") && !other.GetComponent<Collider>().name.Contains("Laser") && !other.GetComponent<Collider>().name.Contains("Coin"))
		{
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry",1f,false);
			ProjectReferenceClass.ScoreManagerRef.ResetChain();
			StartEnemyAnimation("Flippy_Parry");
			GameObject returnShoot = Instantiate(Resources.Load("ReturnShoot")) as GameObject;
			returnShoot.transform.position = other.gameObject.transform.position;
			GameObject returnFire = Instantiate(Resources.Load("ReturnShotFire")) as GameObject;
			returnFire.transform.position = other.gameObject.transform.position;
			Destroy(other.gameObject);
		}
	}


	// Update is called once per frame
	public override void Update () {
		base.Update();
		// The colour timer is frozen while a block lock runs, so flippies keep their colour during
		// it.
		if(!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted)
			currentTime += Time.deltaTime;
		
		//changes color if after it's specific time
		if(currentTime > changeTime)
		{
			// Resetting to 0 drops any overshoot, so each cycle lasts at least changeTime.
			SetEnemyFlippyColor(this.gameObject);	
			SetColor();
			currentTime = 0;
		}
	}

	/// <summary>
	/// Sets the enemey flippy color.
	/// </summary>
	/// <param name="tempEnemy">Temp enemy.</param>
	public void SetEnemyFlippyColor(GameObject tempEnemy){
		//shows the color in a loop
		currentColor++;
		// if the current flippy color reaches the maximum colors of the flippy, it 
		// resets
		if (currentColor >= ProjectReferenceClass.CustomVariablesRef.FlippyNumberOfColors)
				currentColor = 0;
		// Stays null, and clears the texture below, when currentColor matches none of 0, 1 or 2.
		Texture2D localTexture = null;
		//Removes the color string from the enemy name
		if(tempEnemy.name.Contains("_"))
				{
					// Cuts everything from the first "_", e.g. "Flippy_Red(Clone)" becomes
					// "Flippy".
					tempEnemy.name = tempEnemy.name.Remove(tempEnemy.name.IndexOf("_"));
					
				}
		else 
		{
			// Only the first change runs this branch, turning "Flippy(Clone)" into "Flippy".
			tempEnemy.name = tempEnemy.name.Remove(tempEnemy.name.IndexOf("(Clone)"), "(Clone)".Length);
		}
		//sets the right color of the flippy and renames it to distinguish them between the others
		//Render all of enemey bodies parts
			if (currentColor == 0)
			{
				// The texture path is built from the bare name, e.g. "Textures/FlippyRedBody".
				localTexture = Resources.Load("Textures/"+ tempEnemy.name +"RedBody") as Texture2D;		
				// The colour suffix is what the OnTriggerEnter name checks look for.
				tempEnemy.name = tempEnemy.name+ "_Red(Clone)";
			}
			if (currentColor == 1)
			{
				localTexture = Resources.Load("Textures/"+ tempEnemy.name +"BlueBody") as Texture2D;		
				tempEnemy.name = tempEnemy.name+ "_Blue(Clone)";
			}
			if (currentColor == 2)
			{
				localTexture = Resources.Load("Textures/"+ tempEnemy.name +"PurpleBody") as Texture2D;	
				tempEnemy.name = tempEnemy.name+ "_Purple(Clone)";		
			}

		tempEnemy.GetComponent<Renderer>().material.mainTexture = localTexture;
			
			
 
	}

	public override void EnemyKilled (){
		base.EnemyKilled ();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Flippy hit",1f,false);
		//if the weapon's coin power up is active, deactivates the normal score mechanic
		if(ProjectReferenceClass.playerManagerRef.superWeaponActive) return;
		//creates the score
		points = ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.flippyPoints, bonus, transform.position);
		// adds score to the level score
		ProjectReferenceClass.levelScore = ProjectReferenceClass.levelScore + points;
		// updates the level score to the view
		ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);  
		//shows the number of the score
		ProjectReferenceClass.NumberComposerReference.ShowNumber(points, "Red", this.gameObject.transform.position, 1);		
	}

}

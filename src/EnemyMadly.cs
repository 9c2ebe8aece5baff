using UnityEngine;

public class EnemyMadly : Enemy{
	int points = 0;
	void Start () {
		// During game over or the menu SetParams is skipped, so color can stay null.
		if(!ProjectReferenceClass.gameOver && !ProjectReferenceClass.showMenu)
		{
			SetParams();
		}
	}

	//Destroys enemies and creates little spheres in the color of the collider
	//fires return shoots when the collision is with an orb
	public override void OnTriggerEnter(Collider other) {
		// Generator orbs are ignored entirely, including the base trigger handling.
		if(!other.name.Contains("Generator_Orb"))
		{
			base.OnTriggerEnter (other);
			// Without a colour no kill, player hit or parry is handled.
			if(color != null)
			{
				// is the incoming shoot the same color than the enemy?
				if (other.name.Contains(color) && gameObject.name.Contains(color))
				{
					ProjectReferenceClass.ScoreManagerRef.UpdateChain();
					Destroy(other.gameObject);
					EnemyKilled();
					return;
				}
				// Only reached when the shot's colour does not match, so a same-colour hit never
				// counts as a player hit.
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
					GameObject returnShoot = Instantiate(Resources.Load("ReturnShoot")) as GameObject;
					returnShoot.transform.position = other.gameObject.transform.position;
					GameObject returnFire = Instantiate(Resources.Load("ReturnShotFire")) as GameObject;
					returnFire.transform.position = other.gameObject.transform.position;
					Destroy(other.gameObject);
				}
			}
		}
	}

	public override void EnemyKilled (){
		base.EnemyKilled ();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Madly hit",1f,false);
		//if the weapon's coin power up is active, deactivates the normal score mechanic
		if(ProjectReferenceClass.playerManagerRef.superWeaponActive) return;
		//creates the score
		points = ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.madlyPoints, bonus, transform.position);
		// adds score to the level score
		ProjectReferenceClass.levelScore = ProjectReferenceClass.levelScore + points;
		// updates the level score to the view
		ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);    
		//shows the number of the score
		ProjectReferenceClass.NumberComposerReference.ShowNumber(points, "Red", this.gameObject.transform.position, 1);				
	}

}

/*
 * Colored enemy that only reacts to hits. A shot of its color kills it and adds to the chain, and
 * a Player contact hurts the player. Any other shot, except lines, return shots, lasers and coins,
 * is parried back as a return shot and resets the chain.
 */
using UnityEngine;

public class EnemyCannonMadly : Enemy {
	
	private int points;
	
	void Start ()
	{
		if (!ProjectReferenceClass.gameOver && !ProjectReferenceClass.showMenu) {
			SetParams ();
		}
	}

	public override void OnTriggerEnter (Collider other)
	{
		base.OnTriggerEnter (other);
			
		// color is null if Start skipped SetParams because the game was over or the menu was
		// shown; then only the base handling applies.
		if (color != null) {
			if (other.name.Contains (color) && this.gameObject.name.Contains (color)) {
				ProjectReferenceClass.ScoreManagerRef.UpdateChain ();
				Destroy (other.gameObject);
				EnemyKilled ();
			} else if (other.name == "Player") {
				PlayerHit ();
			} else if (!other.name.Contains ("Line") && !other.GetComponent<Collider>().name.Contains("ReturnShoot")  && !other.GetComponent<Collider>().name.Contains("Laser") && !other.GetComponent<Collider>().name.Contains("Coin")) {
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry",1.0f,false);
				ProjectReferenceClass.ScoreManagerRef.ResetChain ();
				StartEnemyAnimation("Madly_Parry");
				GameObject returnShoot;
				returnShoot = Instantiate (Resources.Load ("ReturnShoot")) as GameObject;
				returnShoot.transform.position = other.gameObject.transform.position;
				GameObject returnShootFire;
				returnShootFire = Instantiate (Resources.Load ("ReturnShotFire")) as GameObject;
				returnShootFire.transform.position = other.gameObject.transform.position;
				Destroy (other.gameObject);
			}
		}
	}

	public override void EnemyKilled()
	{
		base.EnemyKilled();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Madly hit",1.0f,false);
		// Points come from madlyPoints and the bonus that base.EnemyKilled has just computed;
		// nothing is scored while the super weapon is active.
		if (!ProjectReferenceClass.playerManagerRef.superWeaponActive) {
			points = ProjectReferenceClass.ScoreManagerRef.CalculateScore (ProjectReferenceClass.CustomVariablesRef.madlyPoints, this.bonus, this.transform.position);
			ProjectReferenceClass.levelScore += this.points;
			ProjectReferenceClass.NumberComposerReference.UpdateScore (ProjectReferenceClass.levelScore);
			ProjectReferenceClass.NumberComposerReference.ShowNumber (points, "Red", this.gameObject.transform.position, 1f);
		}
	}

}

/*
 * Colored enemy that can split. A shot of its color plays the break animation and hides the body
 * on the full 4in1, but on a Mini it kills the enemy outright; other shots are parried back as a
 * return shot. Generator orb colliders are ignored entirely, and EnemyKilled adds score on every
 * kill, whether or not the super weapon is active.
 */
using UnityEngine;

public class Enemy4in1 : Enemy {
	private int points;
	
	public GameObject Re4in1Break_Ref;

	void Start ()
	{
		if (!ProjectReferenceClass.gameOver && !ProjectReferenceClass.showMenu) {
			SetParams ();
		}
	}

	public override void OnTriggerEnter (Collider other)
	{
		if (!other.name.Contains("Generator_Orb"))
		{
		
		base.OnTriggerEnter (other);
		
		if (color != null) {
			// Both the shot's name and the enemy's name must contain the color from SetColor.
			// color stays null when Start skipped SetParams, and then only the base handling runs.
			if (other.name.Contains (color) && this.gameObject.name.Contains (color)) {
				ProjectReferenceClass.ScoreManagerRef.UpdateChain ();
				Destroy (other.gameObject);
				//4in1 mini
				if(!transform.name.Contains("Mini"))
				{
					ProjectReferenceClass.SoundManagerRef.AddFxSound("4in1_explode",1.0f,false);
					Instantiate4in1Pieces();
				}
				else
				{
					EnemyKilled();
				}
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
	}
	
	private void Instantiate4in1Pieces()
	{
		Re4in1Break_Ref.SetActive(true);
		Re4in1Break_Ref.GetComponent<PlayFBXAnimation>().PlayThisAnimOnce("break");
		this.transform.FindChild("4in1").gameObject.SetActive(false);
	}
	
	public override void EnemyKilled ()
	{
		base.EnemyKilled();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Madly hit",1.0f,false);
		// This runs after base.EnemyKilled, because that is where CalculateBonus sets this.bonus;
		// the score is based on madlyPoints.
		points = ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.madlyPoints,this.bonus,this.transform.position);
		ProjectReferenceClass.levelScore += this.points;
		ProjectReferenceClass.NumberComposerReference.UpdateScore (ProjectReferenceClass.levelScore);
		ProjectReferenceClass.NumberComposerReference.ShowNumber (points, "Red", this.gameObject.transform.position, 1f);
		
		
	}
	
	internal void DestroyCreateSmall4in1s()
	{
		// The mini enemies are created before EnemyKilled, whose Destroy only removes this object
		// at the end of the frame.
		this.gameObject.AddComponent<CreateMini4in1s>();
		this.gameObject.GetComponent<CreateMini4in1s>().CreateMinis();
		
		EnemyKilled();
	}
}

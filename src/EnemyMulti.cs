/*
 * Multi-hit enemy that reacts to trigger contacts. A shot whose name shares this enemy's color
 * costs it a life and grows the score chain, the player's touch calls PlayerHit, and most other
 * colliders are parried back as a return shot. Each surviving hit asks the enemy manager for a new
 * color, so the matching color changes between hits. The last life goes through EnemyKilled, which
 * awards score.
 */
using UnityEngine;

public class EnemyMulti : Enemy
{
	int lives;
	int points;

	void Start ()
	{
		points=200;
		// The hit count comes from the shared tuning values; OnBulletHit counts it down and kills
		// the enemy at exactly zero.
		lives=ProjectReferenceClass.CustomVariablesRef.multiHits;
		SetParams();
	}
	
	
	public override void OnTriggerEnter(Collider other) 
	{
		// Colliders named with Generator_Orb are ignored completely and are not even passed to the
		// base handler.
		if(!other.name.Contains("Generator_Orb"))
		{
			base.OnTriggerEnter(other);
			
				// A hit counts only when both the other collider's name and this object's name
				// contain the current color string.
				if((other.name.Contains(color)) && (gameObject.name.Contains(color)))
				{
					ProjectReferenceClass.ScoreManagerRef.UpdateChain();
					
					Destroy(other.gameObject);
					OnBulletHit();
				}	
				else if(other.name=="Player")
				{
					PlayerHit();
				}
				else if(!other.name.Contains("Line") && !other.GetComponent<Collider>().name.Contains("ReturnShoot") && !other.GetComponent<Collider>().name.Contains("Laser") && !other.GetComponent<Collider>().name.Contains("Coin"))
				{
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry",1.0f,false);
					ProjectReferenceClass.ScoreManagerRef.ResetChain();
					
					StartEnemyAnimation("Multi_Parry");
					PlayFBXAnimationReference.PlayThisAnimOnce("hit");
					
					GameObject returnShot =(GameObject)Instantiate(Resources.Load("ReturnShoot"));
					returnShot.transform.position=other.gameObject.transform.position;
					
					GameObject returnFire =(GameObject)Instantiate(Resources.Load("ReturnShotFire"));
					returnFire.transform.position=other.gameObject.transform.position;
	
					Destroy(other.gameObject);
				}
				
			}
	}
		
		
		
	private void OnBulletHit()
	{
		lives--;		
		if(lives==0)
		{
			EnemyKilled();
		}
		else
		{
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Hit",1.0f,false);
			
			StartEnemyAnimation("Multi_Switch");
			PlayFBXAnimationReference.PlayThisAnimOnce("hit");
			
			ProjectReferenceClass.EnemyManagerRef.SetEnemyMultiColor(gameObject);
			SetColor();
			
			
		}
	}
	    

	 
	public override void EnemyKilled()
	{
		base.EnemyKilled();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Zombie hit",1.0f,false);
		ProjectReferenceClass.EnemyManagerRef.multiKilled ++;	
		
		if(!ProjectReferenceClass.playerManagerRef.superWeaponActive)
		{
			points=ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.multiPoints,bonus,transform.position);
			ProjectReferenceClass.levelScore+=points;
			ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);
			
			ProjectReferenceClass.NumberComposerReference.ShowNumber(points,"Red",gameObject.transform.position,1);
		}
	}
	
	
	
}

/*
 * Enemy that takes a set number of color-matched hits before dying, parries other shots back as
 * return shots and forwards contact with the player to PlayerHit. A surviving hit only plays the
 * Stony_Hit animation and keeps the current color.
 */
using UnityEngine;

public class EnemyStony : Enemy 
{
	int points;
	int lives;

	void Start ()
	{
		points=100;
		SetParams();
		lives=ProjectReferenceClass.CustomVariablesRef.StonyHits;
	}
	
	
	public override void OnTriggerEnter(Collider other) 
	{
		base.OnTriggerEnter(other);
				
			// All handling is skipped while color is null, because string.Contains throws on a
			// null argument.
			if(color!=null)
			{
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
				else if(!other.name.Contains("Line") 
					&& !other.GetComponent<Collider>().name.Contains("ReturnShoot")
					&& !other.GetComponent<Collider>().name.Contains("Laser")
					&& !other.GetComponent<Collider>().name.Contains("Coin"))
				{
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry",1.0f,false);
					ProjectReferenceClass.ScoreManagerRef.ResetChain();
					
					// A parried shot is replaced by the ReturnShoot and ReturnShotFire prefabs at
					// the shot's position before it is destroyed.
					GameObject returnShot =(GameObject)Instantiate(Resources.Load("ReturnShoot"));
					returnShot.transform.position=other.gameObject.transform.position;
					
					GameObject returnFire =(GameObject)Instantiate(Resources.Load("ReturnShotFire"));
					returnFire.transform.position=other.gameObject.transform.position;
	
					Destroy(other.gameObject);
				}
				
			}
	}
		
		
		
		
	 
	public override void EnemyKilled()
	{
		base.EnemyKilled();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Stony hit",1.0f,false);	
		// Score is awarded only when the player's super weapon is off. The value from
		// CalculateScore is added to the level total and shown in red at the enemy.
		if(!ProjectReferenceClass.playerManagerRef.superWeaponActive)
		{
			points=ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.stonyPoints,bonus,transform.position);
			ProjectReferenceClass.levelScore+=points;
			ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);
			
			ProjectReferenceClass.NumberComposerReference.ShowNumber(points,"Red",gameObject.transform.position,1);
		}
	}
	
	private void OnBulletHit()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Stony hit",1.0f,false);
		lives--;
		
		if(lives==0)
		{
			EnemyKilled();
		}
		else
		{
			StartEnemyAnimation("Stony_Hit");
			
		}
	}
}

/*
 * Zombie enemy that handles trigger contacts like the other enemies: color-matching shots cost a
 * life and extend the chain, player contact calls PlayerHit, and other shots are parried with a
 * Zombie_Parry animation and returned. A surviving hit plays Zombie_Hit and starts the contour
 * blink. The final hit calls EnemyKilled, which counts the kill and awards score.
 */
using UnityEngine;

public class EnemyZombie : Enemy
{
	int lives;
	int points;

	void Start ()
	{
		
		points=300;
		lives=ProjectReferenceClass.CustomVariablesRef.zombieHits;
		SetParams();
	}
	
	
	public override void OnTriggerEnter(Collider other) 
	{
		base.OnTriggerEnter(other);
				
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
					
					StartEnemyAnimation("Zombie_Parry");
					PlayFBXAnimationReference.PlayThisAnimOnce("hit");
					
					GameObject returnShot =(GameObject)Instantiate(Resources.Load("ReturnShoot"));
					returnShot.transform.position=other.gameObject.transform.position;
					
					GameObject returnFire =(GameObject)Instantiate(Resources.Load("ReturnShotFire"));
					returnFire.transform.position=other.gameObject.transform.position;
					
					Destroy(other.gameObject);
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
			StartEnemyAnimation("Zombie_Hit");
			PlayFBXAnimationReference.PlayThisAnimOnce("hit");
			
			EnemyHitFlashContourReference.startBlink=true;
		}
		
		// The hit sound plays after either branch, so the killing hit also plays it.
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Zombie hit",1.0f,false);	
				
	}
	
	 
	public override void EnemyKilled()
	{
		base.EnemyKilled();
		// The kill counter rises even while the super weapon suppresses the score.
		ProjectReferenceClass.EnemyManagerRef.zombieKilled ++;
		if(!ProjectReferenceClass.playerManagerRef.superWeaponActive)
		{
			points=ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.zombiePoints,bonus,transform.position);
			ProjectReferenceClass.levelScore+=points;
			ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);
			
			ProjectReferenceClass.NumberComposerReference.ShowNumber(points,"Red",gameObject.transform.position,1);
		}
	}
	
	
}

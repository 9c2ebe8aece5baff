/*
 * Enemy that alternates between shown and hidden phases, timed in Update by a single counter,
 * waitTime, which stops during a block lock. While it is hidden, its collider, renderer and
 * children are off, so shots pass through it. A shot of its color kills it, and other shots are
 * parried back.
 */
using UnityEngine;

public class EnemyBlinky : Enemy {
	private int points;
	private int lives;
	private float invisibleTime;
	private float waitTime;
	private bool isVisible;
	
	private float visibleTime;
	
	
    void Start ()
	{
        points = 200;
		lives = ProjectReferenceClass.CustomVariablesRef.multiHits;
		// Sets how long each shown phase lasts; Update compares waitTime against it while the
		// enemy is visible.
		invisibleTime = ProjectReferenceClass.CustomVariablesRef.BlinkyInvisibleTime;
		// Sets the length of the next hidden phase, rolled again each time the enemy reappears.
		visibleTime = Random.Range(ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMin,ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMax);
		waitTime = 0;
		SetParams();
		isVisible = true;
    }

    public override void OnTriggerEnter (Collider other)
	{
        base.OnTriggerEnter(other);

		// A shot whose name holds the enemy's color adds to the chain, is destroyed, and kills the
		// enemy.
		if (other.name.Contains (color) && this.gameObject.name.Contains (color)) {
			ProjectReferenceClass.ScoreManagerRef.UpdateChain ();
			Destroy (other.gameObject);
			EnemyKilled ();
        } else if (other.name == "Player") {
            PlayerHit ();
		} else if (!other.name.Contains ("Line") && !other.GetComponent<Collider>().name.Contains("ReturnShoot") && !other.GetComponent<Collider>().name.Contains("Laser") && !other.GetComponent<Collider>().name.Contains("Coin")) {
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry",1.0f,false);
			ProjectReferenceClass.ScoreManagerRef.ResetChain ();
			StartEnemyAnimation("Blinky_Parry");
			GameObject returnShoot;
			returnShoot = Instantiate (Resources.Load ("ReturnShoot")) as GameObject;
			returnShoot.transform.position = other.gameObject.transform.position;
			GameObject returnShootFire;
			returnShootFire = Instantiate (Resources.Load ("ReturnShotFire")) as GameObject;
			returnShootFire.transform.position = other.gameObject.transform.position;
			Destroy (other.gameObject);
		}
	}
	
	public override void Update()
	{
		base.Update();
		//Go through the player blocking shield
		//while leting the enemies go through
		if(!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted)
		{
			waitTime += Time.deltaTime;
		}
		
		// Example with invisibleTime 3 and a rolled visibleTime of 1.5: the enemy is shown for
		// just over 3 s, hidden for just over 1.5 s, and then a new hidden length is rolled. Both
		// checks use '>', so each switch happens on the first frame past the limit, and each
		// switch resets waitTime to 0.
		if(isVisible && waitTime>invisibleTime)
		{
			isVisible = false;
			waitTime = 0;
			MakeItInvisible();
		}

		
		if(!isVisible)
		{
			if(ProjectReferenceClass.visiorIsActive)
			{
				// With the visor on, the hidden phase ends on this frame; else the count above
				// goes on, held by a block lock.
				waitTime = visibleTime;
				waitTime += Time.deltaTime;
			}
			if(waitTime>visibleTime)
			{
				isVisible = true;
				waitTime = 0;
				visibleTime = Random.Range(ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMin,ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMax);
				
				
				MakeItVisible();
			}
		}
	}
	
	private void MakeItVisible()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Blinky dissapears_appears",1.0f,false);
		this.gameObject.GetComponent<Collider>().enabled = true;
		this.gameObject.GetComponent<Renderer>().enabled = true;

		// With the visor on, the enemy comes back at 60 percent opacity; otherwise it is fully
		// opaque.
		if(ProjectReferenceClass.visiorIsActive)
		{
			this.gameObject.GetComponent<Renderer>().material.color = new Color(1,1,1, 0.6f);
		}
		else
		{
			this.gameObject.GetComponent<Renderer>().material.color = new Color(1,1,1, 1f);
		}
		
		for(int i = 0; i < this.gameObject.transform.childCount; i++)
		{
			this.transform.GetChild(i).gameObject.SetActive(true);
		}
	}
	
	private void MakeItInvisible()
	{
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Blinky dissapears_appears",1.0f,false);
		// Disabling the collider is what lets shots pass through while the enemy is hidden.
		this.gameObject.GetComponent<Collider>().enabled = false;
		this.gameObject.GetComponent<Renderer>().enabled = false;
		
		for(int i = 0; i < this.gameObject.transform.childCount; i++)
		{
			this.transform.GetChild(i).gameObject.SetActive(false);
		}
			
	}

	public override void EnemyKilled ()
	{
        base.EnemyKilled();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Blinky hit",1.0f,false);
		// Score is added only without the super weapon, using blinkyPoints and the bonus that
		// base.EnemyKilled has just set.
		if (!ProjectReferenceClass.playerManagerRef.superWeaponActive) {
            points = ProjectReferenceClass.ScoreManagerRef.CalculateScore(ProjectReferenceClass.CustomVariablesRef.blinkyPoints, this.bonus, this.transform.position);
            ProjectReferenceClass.levelScore += this.points;
            ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);
            ProjectReferenceClass.NumberComposerReference.ShowNumber(this.points, "Red", this.gameObject.transform.position, 1f);
        }

	}

}

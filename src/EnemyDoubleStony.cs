/*
 * Enemy that cycles between a calm phase, where bullets and lasers kill it, and an angry phase,
 * where they are turned back as return shots. Update drives the cycle with waitTime, which is
 * paused during a block lock, and MakeItCalm and MakeItAngry swap its texture, its first child and
 * its face animation. In the angry phase, one equipped happyface charge is spent instead of
 * starting punishment mode. OnTriggerEnter handles its own cases first and then calls the base
 * handler for every collider except coins.
 */
using UnityEngine;

public class EnemyDoubleStony : Enemy {
	private int points;
	private float angryTime;
	private float calmTime;
	private float waitTime;
	private bool isCalm;
	/// <summary>
	/// Enemy Start
	/// </summary>
    void Start ()
	{
        points = 100;
		SetParams();
		angryTime = ProjectReferenceClass.CustomVariablesRef.DoubleStonyAngry;
		calmTime = ProjectReferenceClass.CustomVariablesRef.DoubleStonyCalm;
		// Random.Range with a float upper bound gives a head start from 0 to calmTime, which
		// shortens only the first calm phase. For example, with calmTime 4 and a start of 1.5, the
		// enemy turns angry after just over 2.5 s; later phases run their full length.
		waitTime = Random.Range(0,calmTime);
		isCalm = true;
    }
	
	/// <summary>
	/// Enemy on trigger
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
    public override void OnTriggerEnter (Collider other)
	{
		// Coin colliders are skipped entirely, and the base handler is not called for them either.
		if(!other.GetComponent<Collider>().name.Contains("Coin"))
		{
	        //Bullet
			if(other.name.Contains("Bullet") || other.GetComponent<Collider>().name.Contains("Laser"))
			{
				if(isCalm)
				{
					//Destroy
					ProjectReferenceClass.ScoreManagerRef.UpdateChain ();
					// Bullets are consumed by the hit, but lasers are left in place here and in
					// the angry branches.
					if(other.GetComponent<Collider>().name.Contains("Bullet"))
					{
						Destroy (other.gameObject);
					}
					
					EnemyKilled();
				}
				else
				{
					//Happyface from Egypt boss
					if(ProjectReferenceClass.happyfaceEquiped>0)
					{
						// One charge is spent, saved through UpdateSavedObjects and shown by
						// UpdateInfo. The shot still bounces back and the chain resets, but
						// startPunishMode is not set.
						ProjectReferenceClass.happyfaceEquiped--;
						GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().UpdateSavedObjects(ProjectReferenceClass.SavedPropertiesList);
						ProjectReferenceClass.UIUpdateRef.UpdateInfo();
						//Punishment mode
						ProjectReferenceClass.ScoreManagerRef.ResetChain ();
						GameObject returnShoot;
						returnShoot = Instantiate (Resources.Load ("ReturnShoot")) as GameObject;
						returnShoot.transform.position = other.gameObject.transform.position;
						GameObject returnShootFire;
						returnShootFire = Instantiate (Resources.Load ("ReturnShotFire")) as GameObject;
						returnShootFire.transform.position = other.gameObject.transform.position;
						if(!other.GetComponent<Collider>().name.Contains("Laser"))
						{
							Destroy (other.gameObject);
						}
					}
					else
					{
						//Punishment mode
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Punishment, evil sound",1.0f,false);
						ProjectReferenceClass.SoundManagerRef.AddFxSound("confuse",1.0f,false);
						ProjectReferenceClass.ScoreManagerRef.ResetChain ();
						// Sets the shared startPunishMode flag, along with the two sounds and the
						// return shot.
						ProjectReferenceClass.startPunishMode = true;
						GameObject returnShoot;
						returnShoot = Instantiate (Resources.Load ("ReturnShoot")) as GameObject;
						returnShoot.transform.position = other.gameObject.transform.position;
						GameObject returnShootFire;
						returnShootFire = Instantiate (Resources.Load ("ReturnShotFire")) as GameObject;
						returnShootFire.transform.position = other.gameObject.transform.position;
						if(!other.GetComponent<Collider>().name.Contains("Laser"))
						{
							Destroy (other.gameObject);
						}
					}
				}
				
			} else if (other.name == "Player") {
				ProjectReferenceClass.SoundManagerRef.AddFxSound("confuse",1.0f,false);
				PlayerHit ();
			} else if (!other.name.Contains ("Line") && !other.GetComponent<Collider>().name.Contains("ReturnShoot")  && !other.GetComponent<Collider>().name.Contains("Laser")) {
				ProjectReferenceClass.ScoreManagerRef.ResetChain ();
				GameObject returnShoot;
				returnShoot = Instantiate (Resources.Load ("ReturnShoot")) as GameObject;
				returnShoot.transform.position = other.gameObject.transform.position;
				GameObject returnShootFire;
				returnShootFire = Instantiate (Resources.Load ("ReturnShotFire")) as GameObject;
				returnShootFire.transform.position = other.gameObject.transform.position;
				if(!other.GetComponent<Collider>().name.Contains("Laser"))
				{
					Destroy (other.gameObject);
				}
			}								
			// This runs after the stone's own response, so a Laser or Player contact also gets the
			// base handling.
			base.OnTriggerEnter (other);
		}			
	}
	
	/// <summary>
	/// Update funciton
	/// </summary>
	public override void Update()
	{
		base.Update();
		//Go through the player blocking shield
		//while leting the enemies go through
		if(!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted)
		{
			waitTime += Time.deltaTime;
		}
		
		// Example with calmTime 4 and angryTime 2: the enemy stays calm for just over 4 s and
		// angry for just over 2 s, then turns calm again with the counter restarted from 0.
		if(isCalm && waitTime>calmTime)
		{
			MakeItAngry();
			isCalm = false;
			waitTime = 0;
		}

		if(!isCalm && waitTime>angryTime)
		{
			isCalm = true;
			waitTime = 0;
			MakeItCalm();
		}
	}
	
	
	/// <summary>
	/// Make it calm
	/// </summary>
	private void MakeItCalm()
	{
		this.gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/DoubleStony") as Texture2D;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		dog_eyes faceAnimation = this.gameObject.GetComponent<dog_eyes>();
		faceAnimation.uvAnimationTileX = 1;
		faceAnimation.uvAnimationTileY = 1;
		faceAnimation.framesPerSecond = 0;
	}
	
	/// <summary>
	/// Make it angry
	/// </summary>
	private void MakeItAngry()
	{
		this.gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/DoubleStonyPunish") as Texture2D;
		this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		dog_eyes faceAnimation = this.gameObject.GetComponent<dog_eyes>();
		// The angry face uses a 2 by 2 tile setup at 8 frames per second, while the calm face uses
		// 1 by 1 at 0 frames per second, so it holds still.
		faceAnimation.uvAnimationTileX = 2;
		faceAnimation.uvAnimationTileY = 2;
		faceAnimation.framesPerSecond = 8;
	}

	/// <summary>
	/// Enemy killed function
	/// </summary>
	public override void EnemyKilled()
	{
		base.EnemyKilled();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Double stone hit",1.0f,false);
		// Score is added only without the super weapon, using doubleStonyPoints and the bonus that
		// base.EnemyKilled has set.
		if (!ProjectReferenceClass.playerManagerRef.superWeaponActive) {
			points = ProjectReferenceClass.ScoreManagerRef.CalculateScore (ProjectReferenceClass.CustomVariablesRef.doubleStonyPoints, this.bonus, this.transform.position);
			ProjectReferenceClass.levelScore += this.points;
			ProjectReferenceClass.NumberComposerReference.UpdateScore (ProjectReferenceClass.levelScore);
			ProjectReferenceClass.NumberComposerReference.ShowNumber (points, "Red", this.gameObject.transform.position, 1f);
		}
	}
	
}

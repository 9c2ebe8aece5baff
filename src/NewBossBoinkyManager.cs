/*
 * Controls a boss fight: the boss lerps to the top middle, then after each decision interval picks
 * a sideways move or a dive to the bottom, rises back up, and changes color every 3.5 seconds.
 * Only bullets whose names contain the current color name damage it; other projectiles are parried
 * into return shots. Update also drives the energy bar, toggles the RandomReturnShoot sky shots,
 * and calls game over when the shield runs out. Every move shares startMarker, endMarker,
 * startTime, speed and journeyLength, which each Move method resets before the common lerp at the
 * end of Update.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class NewBossBoinkyManager : MonoBehaviour 
{
	private bool bossEnteredStage;
	private GameObject BossEnergyBarReference;
	private bool mustChangeDirCourse;
	private bool groundImpactAnimDone;
	private bool gameOverCalled;

	private float maxLives;
	/// <summary>
	/// Public so we can see in the inspector, must be private
	/// </summary>
	public float lives;
	
	//These are used for the lerp
	private float startTime;
	/// <summary>
	/// Units per second along the current leg: 2 for side and up moves, 6 for the dive.
	/// </summary>
	private float speed;
	private float journeyLength;
	//--
	private float decideActionTimer_Value;
	/// <summary>
	/// Counts down the pause at the top before the next decision, and is reused at the bottom to
	/// time the rise.
	/// </summary>
	private float decideActionTimer_Contor;
	
	private float colorChangeTimer_Value;
	private float colorChangeTimer_Contor;
	
	/// <summary>
	/// Previous picks start at -9999 so the first roll always differs. A repeated roll is discarded
	/// and retried next frame without resetting the timer.
	/// </summary>
	private int prev_Decision;
	private int prev_Color;
	
	private Vector3 startMarker;
	private Vector3 endMarker;

	private Vector3 topMiddlePosition;
	private Vector3 bottomMiddlePosition;
	private Vector3 leftMaxPosition;
	private Vector3 rightMaxPosition;

	public GameObject BossPiecesReference;
	/// <summary>
	/// Name fragment that bullets must contain to hurt the boss; it is "N/A" until the first color
	/// change.
	/// </summary>
	private string colorName;
	private string currentAnimName;
	private bool attackSoundPlayed;

	//TEST PARRY VALUES
	private RandomReturnShoot RandomReturnShootReference;

	// Use this for initialization
	void Start () 
	{
		maxLives = 80.0f;
		lives = maxLives;
		
		bossEnteredStage = false;
		mustChangeDirCourse = false;
		groundImpactAnimDone = false;
		gameOverCalled = false;
		attackSoundPlayed = false;
		
		decideActionTimer_Value = 1f;
		decideActionTimer_Contor = 0.0f;
		
		colorChangeTimer_Value = 3.5f;
		colorChangeTimer_Contor = 0.0f;
		
		speed = 1.0f;

		prev_Decision = -9999;
		prev_Color = -9999;
		
		topMiddlePosition = new Vector3(0,2.7f,0);
		bottomMiddlePosition = new Vector3 (0,-2f,0);
		leftMaxPosition = new Vector3 (-2.85f,0,0);
		rightMaxPosition = new Vector3 (2.85f,0,0);

		colorName = "N/A";
		currentAnimName = null;

		ProjectReferenceClass.SoundManagerRef.AddFxSound("Boss_shot_many",1f,false);
	}
	
	void Update()
	{
		if(!gameOverCalled)
		{
			// gameOverCalled stops both this check and the boss death branch from repeating.
			if(ProjectReferenceClass.shieldEquiped <= 0)
			{
				ProjectReferenceClass.GameManagerReference.GameOver();
				gameOverCalled = true;
				Debug.Log(Time.time + " Player Died, show game over screen");
			}
			if(lives <= 0)
			{
					Debug.Log(transform.name + " died !!!");
					if(BossPiecesReference != null)
					{
						// Spawns the pieces at the boss's position, named with the color at death,
						// then fades the level loop and destroys the boss.
						GameObject thisBossPieces = Instantiate (BossPiecesReference);
						thisBossPieces.transform.position = transform.position;
						thisBossPieces.name = "BossPieces_"+colorName;
						gameOverCalled = true;
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Boss_explode",1f,false);
						GameObject.Find("ScriptsHolder").GetComponent<SoundManager>().fadeOutLoop = true;
						Destroy(gameObject);
					}
				BossEnergyBarReference.transform.localPosition = new Vector3 (9999,343,0);
				
			}
		}
		if(BossEnergyBarReference == null)
		{
			BossEnergyBarReference = GameObject.Find("BossEnergyBarHolder");
		} else {
			// The fill maps lives onto 0.062 to 0.945 of the bar; at 40 of 80 lives it is 0.062 +
			// 0.883 × 0.5 ≈ 0.504.
			BossEnergyBarReference.transform.FindChild("BossEnergyCurrent").GetComponent<Image>().fillAmount = 0.062f + 0.883f / maxLives * lives;
		}

		//TEST PARRY VALUES
		if(RandomReturnShootReference == null)
		{
			RandomReturnShootReference = GameObject.Find("ScriptsHolder").GetComponent<RandomReturnShoot>();
		}


		if(!bossEnteredStage)
		{
			//enter the stage till the specific hight then generate the shoots

			if(!mustChangeDirCourse)
			{
				EnterStage();
				mustChangeDirCourse = true;
			}
			// Entry ends when the lerp has brought the boss exactly onto endMarker; the bar then
			// moves on screen from x 9999 to 0.
			if(transform.position == endMarker)
			{

				BossEnergyBarReference.transform.localPosition = new Vector3 (0,343,0);
				bossEnteredStage = true;
			}
		} else {


			SetRandomSkyShoots();
			//top of the stage
			if(transform.position.y == topMiddlePosition.y)
			{
				// Decisions are only made while the boss sits at the top height. The timer starts
				// at 0, so the first decision comes on arrival.
				decideActionTimer_Contor -= Time.deltaTime;
				if(decideActionTimer_Contor<0)
				{
					// Range(0,5) yields 0 to 4: 0–1 go left, 2–3 go right, each reversing when
					// already at that side's limit, and 4 dives.
					int decision = UnityEngine.Random.Range(0,5); // 0-3 movement |  4-play animation
					if(prev_Decision != decision)
					{
						prev_Decision = decision;

						decideActionTimer_Contor = decideActionTimer_Value;

						//Left
						if(decision == 0 || decision == 1)
						{
							if(transform.position.x != leftMaxPosition.x)
							{
								//Go left
								MoveLeft();
							} else {
								//Go Right
								MoveRight();
							}
						}
						//Right
						if(decision == 2 || decision == 3)
						{
							if(transform.position.x != rightMaxPosition.x)
							{
								//Go Right
								MoveRight();
							}else {
								//Go left
								MoveLeft();
							}
						}
						//Attack
						if(decision == 4)
						{
							Attack();
						}
					}
				}
			}

			//bottom
			if(transform.position.y == bottomMiddlePosition.y)
			{
				if(!groundImpactAnimDone)
				{
					// On landing, the ground-hit particle spawns once, 1.5 below the boss.
					GameObject thisBossGroundHitParticle = Instantiate(Resources.Load("BossGroundHit")) as GameObject;
					thisBossGroundHitParticle.transform.position = new Vector3(transform.position.x,transform.position.y-1.5f,transform.position.z);
					groundImpactAnimDone = true;
				}
				decideActionTimer_Contor -= Time.deltaTime;
				// The timer still holds 1 from the dive decision and does not count during the
				// fall, so the boss rests about 0.2 s at the bottom before rising. The reset then
				// gives 1 s at the top.
				if(decideActionTimer_Contor < 0.8f)
				{
					groundImpactAnimDone = false;
					MoveUp();
					attackSoundPlayed = false;
					decideActionTimer_Contor = decideActionTimer_Value;
				}
			}

			if(currentAnimName == "attack" && !attackSoundPlayed)
			{
				// The crash sound plays once per dive, when the boss passes below y 0.5 on its way
				// down; the rise branch clears the flag.
				if(transform.position.y < 0.5f)
				{
					PlayAttackSound();
					attackSoundPlayed = true;
				}
			}

			//Color change
			colorChangeTimer_Contor -= Time.deltaTime;
			if(colorChangeTimer_Contor<0)
			{
				// Range(0,3) picks 0, 1 or 2; see ChangeColor for the mapping.
				int randomColor = UnityEngine.Random.Range(0,3);
				if(prev_Color != randomColor)
				{
					prev_Color = randomColor;
					ChangeColor(randomColor);
					colorChangeTimer_Contor = colorChangeTimer_Value;
				}
			}
		}

		// Shared lerp for every leg: fraction = elapsed time × speed / journeyLength. For example,
		// a 5.7-unit side move at speed 2 finishes in 2.85 s.
		if(transform.position != endMarker)
		{
			float distCovered = (Time.time - startTime) * speed;
			float fractionOfJourney = distCovered / journeyLength;
			transform.position = Vector3.Lerp (startMarker , endMarker , fractionOfJourney);
		}
	}
	

	private void SetRandomSkyShoots()
	{
		// Sky shots run only while both the boss and the player's shield are alive.
		if(lives > 0 && ProjectReferenceClass.shieldEquiped > 0)
		{
			RandomReturnShootReference.enabled = true;
		} else {
			RandomReturnShootReference.enabled = false;
		}
	}
	private void EnterStage()
	{
		startTime = Time.time;
		startMarker = transform.position;
		endMarker = topMiddlePosition;
		journeyLength = Vector3.Distance(transform.position,endMarker);
		GetComponent<PlayFBXAnimation>().PlayThisAnimLoop("enter");
		currentAnimName = "enter";
	}
	private void MoveLeft()
	{
		speed = 2.0f;
		startTime = Time.time;
		startMarker = transform.position;
		endMarker = new Vector3(leftMaxPosition.x,transform.position.y,transform.position.z);
		journeyLength = Vector3.Distance(transform.position,endMarker);
		GetComponent<PlayFBXAnimation>().PlayThisAnimLoop("moveleft");
		currentAnimName = "moveleft";
	}
	
	private void MoveRight()
	{
		speed = 2.0f;
		startTime = Time.time;
		startMarker = transform.position;
		endMarker = new Vector3(rightMaxPosition.x,transform.position.y,transform.position.z);
		journeyLength = Vector3.Distance(transform.position,endMarker);
		GetComponent<PlayFBXAnimation>().PlayThisAnimLoop("moveright");
		currentAnimName = "moveright";
	}
	
	private void Attack()
	{
		speed = 6.0f;
		startTime = Time.time;
		startMarker = transform.position;
		endMarker = new Vector3(transform.position.x,bottomMiddlePosition.y,transform.position.z);
		journeyLength = Vector3.Distance(transform.position,endMarker);
		GetComponent<PlayFBXAnimation>().PlayThisAnimLoop("attack");
		currentAnimName = "attack";
	}

	private void PlayAttackSound()
	{
		if(lives > 0 && ProjectReferenceClass.shieldEquiped > 0)
		{
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Boss_crash",1f,false);
		}
	}
	
	private void MoveUp()
	{
		speed = 2.0f;
		startTime = Time.time;
		startMarker = transform.position;
		endMarker = new Vector3(transform.position.x,topMiddlePosition.y,transform.position.z);
		journeyLength = Vector3.Distance(transform.position,endMarker);	
		GetComponent<PlayFBXAnimation>().PlayThisAnimLoop("up");
		currentAnimName = "up";
	}

	private void ChangeColor(int arg0_ColorValue)
	{
		if(arg0_ColorValue == 0)
		{
			// Index 0 sets enemy_RED with name "Red", 1 enemy_BLUE with "Blue", and 2 enemy_GREEN
			// with "Purple"; bullet names are matched against these names.
			transform.FindChild("Boinky").transform.GetComponent<Renderer>().material.SetColor("_Color",GameObject.Find("ScriptsHolder").GetComponent<StoreEnemiesCollors>().enemy_RED);
			colorName = "Red";
		}
		if(arg0_ColorValue == 1)
		{
			transform.FindChild("Boinky").transform.GetComponent<Renderer>().material.SetColor("_Color",GameObject.Find("ScriptsHolder").GetComponent<StoreEnemiesCollors>().enemy_BLUE);
			colorName = "Blue";
		}
		if(arg0_ColorValue == 2)
		{
			transform.FindChild("Boinky").transform.GetComponent<Renderer>().material.SetColor("_Color",GameObject.Find("ScriptsHolder").GetComponent<StoreEnemiesCollors>().enemy_GREEN);
			colorName = "Purple";
		}
	}

	void OnTriggerEnter(Collider other)
	{
		//Only if the boss is alive
		if(lives > 0)
		{
			//Only if is on the top of the stage
			if(other.name.Contains(colorName) && transform.position.y <= topMiddlePosition.y)
			{
				// A bullet counts only when its name contains the current color and the boss is at
				// or below the top height, so hits are ignored while it is higher.
				Destroy(other.gameObject);
				OnBulletHit();
			}
			//Not a color code make parry fx 
			else if(!other.name.Contains("Line") && !other.GetComponent<Collider>().name.Contains("ReturnShoot") && !other.GetComponent<Collider>().name.Contains("Laser") && other.name != "Player")
			{
				// Other projectiles (not lines, return shots, lasers or the player) are destroyed,
				// break the score chain and leave return-shot effects at their position.
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry",1f,false);
				ProjectReferenceClass.ScoreManagerRef.ResetChain();
				//Make the parry fx
				GameObject thisReturnShoot = Instantiate( Resources.Load("ReturnShoot")) as GameObject;
				thisReturnShoot.transform.position = other.gameObject.transform.position;
				GameObject thisReturnShootFire = Instantiate( Resources.Load("ReturnShotFire")) as GameObject;
				thisReturnShootFire.transform.position = other.gameObject.transform.position;
				Destroy(other.gameObject);

			}
			if(other.name == "Player")
			{
				PlayerHit();
			}
		}
	}
	
	private void OnBulletHit()
	{
		lives -= 1;
		GetComponent<PlayFBXAnimation>().PlayThisAnimOnce("hit");
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Boss_hit",1f,false);
		// After the one-shot hit animation, PlayFBXAnimation is given the current loop name to
		// continue with.
		GetComponent<PlayFBXAnimation>().continueWithAnimName = currentAnimName;
	}

	private void PlayerHit()
	{
		// Contact only starts the invincibility window, by setting the flag and zeroing
		// PlayerManager's timer; it is ignored while already invincible or without a shield.
		if(!ProjectReferenceClass.playerHasLifesAndInvincible && ProjectReferenceClass.shieldEquiped > 0)
		{
			ProjectReferenceClass.playerHasLifesAndInvincible = true;
			GameObject.Find("ScriptsHolder").GetComponent<PlayerManager>().current_invincibleTimer = 0;
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Shield hit 2",1f,false);
			ProjectReferenceClass.UIUpdateRef.UpdateInfo();
		
		}
	}

	void OnDisable()
	{
		// Hides the bar and stops sky shots whenever the boss is disabled or destroyed.
		if(BossEnergyBarReference != null)
		{
			BossEnergyBarReference.transform.localPosition = new Vector3 (9999,343,0);
		}
		if(RandomReturnShootReference != null)
		{
			RandomReturnShootReference.enabled = false;
		}
	}
}

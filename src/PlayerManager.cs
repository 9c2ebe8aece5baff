/*
 * Runs the player each frame. Arrow keys build a signed acceleration, which becomes a horizontal
 * step clamped between the EdgeLeft and EdgeRight markers. Pending blue, red and purple shot flags
 * from the input manager turn into bullets, flame effects and a short gun animation. Hits run an
 * invincibility window in which the tint blinks. Update does nothing until CustomConstructor has
 * run, because only it sets startMovingPlayer and the scene references. State is shared through
 * ProjectReferenceClass: ReturnShoot sets playerHasLifesAndInvincible and zeroes
 * current_invincibleTimer, and Update then removes one shield and clears the flag after two
 * seconds.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	// Use this for initialization

	GameObject playerReference;
	float speed;	 
	float edgeLeft;
	float edgeRight;
	float shootDelay;
	float shootTimer;
	float invincibleTimer;
	/// <summary>
	/// Public so ReturnShoot can zero it on a hit; a value of exactly zero is what makes Update
	/// call DealDamageToPlayer.
	/// </summary>
	public float current_invincibleTimer;
	GameObject redButtonContainer;
	int gunAnimationCurrentFrame;
	int totalGunAnimationFrames;
	int flameAnimationCurrentFrames;
	int totalFlameAnimationFrames;
	bool startGunAnimation;
	GameObject flameReference;
	bool startFlameAnimation;
	public GameObject playerHolderReference;
	public GameObject EnergyBar_Ref;
	int currentLine;
	int moveTime;
	string currentTextureName;
	string cannonType;
	bool startMovingPlayer;
	/// <summary>
	/// While true, blue and red shots are skipped; Shoot sets it back to false on any frame with no
	/// touch on screen.
	/// </summary>
	public static bool prevWasPurple;
	/// <summary>
	/// Signed input ramp kept within -0.5 to 0.5; negative means left.
	/// </summary>
	float acc;

    PlayFBXAnimation PlayFBXAnimationReference;
    LaserManager LaserManagerReference;
    GameManager GameManagerReference;
    GameObject playerHitOBJReference;
    bool downAlpha;

    /// <summary>
    /// While true, Update skips the whole damage and invincibility block, so pending hits neither
    /// deal damage nor time out.
    /// </summary>
    internal bool superWeaponActive;

	void Start () {
	
		prevWasPurple = false;
		acc = 0;
	}

	/// <summary>
	/// Restores the full idle texture; offset 0 and scale 1 undo the one-third sheet window that
	/// SetTextureForShooting applies.
	/// </summary>
	public void ChangePlayerColor()
	{
		InstantiateCannonColor();
		
		currentTextureName = "Player_" + cannonType + "_Idle";		
		GameObject.Find("Player").GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, 0));
		GameObject.Find("Player").GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, 1));
		GameObject.Find("Player").GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/" + currentTextureName ) as Texture2D;
	}

	/// <summary>
	/// Must be called before Update moves the player, because it opens the startMovingPlayer gate
	/// and finds every scene object used later.
	/// </summary>
	public void CustomConstructor()
	{
		invincibleTimer = 2;
		current_invincibleTimer = 0;
		currentLine = 3;
		gunAnimationCurrentFrame = 0;
		flameAnimationCurrentFrames = 0;
		totalFlameAnimationFrames = 3;
		totalGunAnimationFrames = 3;
		
		shootDelay = 0.4f;
		shootTimer = shootDelay;
		
		playerHolderReference = GameObject.Find("PlayerHolder");
		playerReference = GameObject.Find("Player");
		flameReference = GameObject.Find("Flame");
		
		// These cached edges are read again on every MovePlayer call, so edges moved later
		// (ResolutionManager moves both) still take effect.
		edgeLeft = GameObject.Find("EdgeLeft").transform.position.x;
		edgeRight = GameObject.Find("EdgeRight").transform.position.x;
		
		redButtonContainer = GameObject.Find("RedButtonContainer");
		speed = -0.1f;
		moveTime = 0;
		startMovingPlayer = true;
	}	

	void InstantiateCannonColor()
	{
		cannonType = "Normal";
	}

	/// <summary>
	/// The two checks are independent: a collider whose name contains "Return" or that carries an
	/// Enemy component ends the game, and a coin is destroyed and counted.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("Return") || other.gameObject.GetComponent<Enemy>() != null)
        {
            ProjectReferenceClass.GameManagerReference.GameOver();
        }

        if (other.name.Contains("Coin"))
        {
            Destroy(other.gameObject);
            ProjectReferenceClass.levelCoins++;
        }
    }

    /// <summary>
    /// References are looked up again on every frame in which they are still null; if "protagonist"
    /// or "ScriptsHolder" is missing, GetComponent on the null result throws each frame.
    /// </summary>
    void Update()
    {
        if (GameManagerReference == null)
        {
            GameManagerReference = this.GetComponent<GameManager>();
        }

        if (playerHitOBJReference == null)
        {
            playerHitOBJReference = GameObject.Find("ProtagonistOBJ");
        }
        if (PlayFBXAnimationReference == null)
        {
            PlayFBXAnimationReference = GameObject.Find("protagonist").GetComponent<PlayFBXAnimation>();
        }

        if (LaserManagerReference == null)
        {
            LaserManagerReference = GameObject.Find("ScriptsHolder").GetComponent<LaserManager>();
        }
        if (startMovingPlayer)
        {

            // Exact comparison: any other scale, including 0 for a pause, freezes movement,
            // shooting and the invincibility timer together.
            if (Time.timeScale == 1)
            {
                //if theres no more shields...
                if (ProjectReferenceClass.shieldEquiped <= 0)
                {
                    //GAME OVER!!!
                    ProjectReferenceClass.GameManagerReference.GameOver();
                }
                else
                {
                    Move();
                }

                // Shows frames 0, 1 and 2 of a 3×1 sheet on three Updates, then resets on a
                // fourth; Shoot is not called on any of these, so the next shot can come on the
                // fifth Update at the earliest.
                if (startGunAnimation)
                {
                    if (gunAnimationCurrentFrame < totalGunAnimationFrames)
                    {
                        ProjectReferenceClass.ShowSpriteSheetFrameRef.ShowFrame(playerReference, gunAnimationCurrentFrame, 3, 1);                        
                        gunAnimationCurrentFrame++;                        
                    }
                    else
                    {
                        gunAnimationCurrentFrame = 0;
                        startGunAnimation = false;
                    }
                }
                else
                {
                    Shoot();
                }

                if (!superWeaponActive)
                {

                    // Hit cycle: the first frame with the timer at 0 deals damage, then deltaTime
                    // accumulates; with invincibleTimer at 2 the flag clears on the first frame
                    // the total passes 2 seconds, and the player blinks until then.
                    if (ProjectReferenceClass.playerHasLifesAndInvincible)
                    {
                        //Deal Damage to player
                        if (current_invincibleTimer == 0)
                        {
                            DealDamageToPlayer();
                        }

                        current_invincibleTimer += Time.deltaTime;
                        if (current_invincibleTimer > invincibleTimer)
                        {
                            ProjectReferenceClass.playerHasLifesAndInvincible = false;
                        }
                        else
                        {
                            //Add Glow effect
                            BlinkInvinciblePlayer();
                        }

                    }
                    else
                    {
                        // Keeping the timer at 0 outside the window means the next hit deals
                        // damage on its first frame; alpha 0 hides the glow.
                        current_invincibleTimer = 0;
                        //Remove Glow effect
                        Color tint = playerHitOBJReference.transform.GetComponent<Renderer>().material.GetColor("_TintColor");
                        tint.a = 0;
                        playerHitOBJReference.transform.GetComponent<Renderer>().material.SetColor("_TintColor", tint);
                    }
                }
            }
        }        
    }

    /// <summary>
    /// A shield is removed only if one is left; when the count reaches 0, the next Update calls
    /// GameOver instead of Move.
    /// </summary>
    void DealDamageToPlayer()
    {
        PlayFBXAnimationReference.PlayThisAnimOnce("hit");   
        if(ProjectReferenceClass.shieldEquiped > 0)
        {
            ProjectReferenceClass.shieldEquiped--;
            GameObject.Find("Shield").GetComponent<ShieldManager>().shieldWasHit = true;
        }
    }

    /// <summary>
    /// Alpha moves in a triangle wave between 0 and 0.1, by 0.02 per call, which is about five
    /// frames each way; the step is per frame, so the blink speed depends on frame rate.
    /// </summary>
    void BlinkInvinciblePlayer()
    {        
        Color tint = playerHitOBJReference.transform.GetComponent<Renderer>().material.GetColor("_TintColor");

        if(!downAlpha)
            tint.a += 0.02f;
        else
            tint.a -= 0.02f;

        if (tint.a >= 0.1f)
        {            
            tint.a = 0.1f;
            downAlpha = true;
        }
        if (tint.a <= 0)
        {
            tint.a = 0;
            downAlpha = false;
        }

        

        playerHitOBJReference.GetComponent<SkinnedMeshRenderer>().enabled = true;
        playerHitOBJReference.transform.GetComponent<Renderer>().material.SetColor("_TintColor", tint);


    }

	/// <summary>
	/// Pressing the opposite direction first zeroes acc, so the player never drifts backwards.
	/// Holding a key adds deltaTime/4.83 per frame, so reaching ±0.5 takes about 2.4 seconds. With
	/// both keys held, left sets acc to -d, right resets it to 0 and adds d, so the player creeps
	/// right.
	/// </summary>
	void Move()
	{        
		float accFactor = 4.83f;

		if (Input.GetKey (KeyCode.LeftArrow)) {

			if (acc > 0) {
				acc = 0;
			}

			acc -= Time.deltaTime/ accFactor;

			if (acc < -0.5f) {
				acc = -0.5f;
			}		
		}

		if (Input.GetKey (KeyCode.RightArrow)) {
		
			if (acc < 0) {
				acc = 0;
			}
		
			acc += Time.deltaTime/ accFactor;

			if (acc > 0.5f) {
				acc = 0.5f;
			}
		}

		if (!Input.GetKey (KeyCode.LeftArrow) && !Input.GetKey (KeyCode.RightArrow)) {
			acc = 0;
		}

		// Quadratic curve with the sign kept: acc 0.1 gives 0.16, acc 0.5 gives 2.0. MovePlayer
		// clamps at 0.575, which the curve reaches near acc 0.24.
		if (acc > 0) {
			MovePlayer(6f * acc * acc + acc);
		} else {
			MovePlayer(-6f * acc * acc + acc);
		}
	}

    /// <summary>
    /// The move animations play only when no gun animation or laser is running and the step is
    /// larger than 0.01 either way. The step is then clamped, and the holder moves toward the
    /// target or snaps to an edge.
    /// </summary>
    void MovePlayer(float speed)
    {
        edgeLeft = GameObject.Find("EdgeLeft").transform.position.x;
        edgeRight = GameObject.Find("EdgeRight").transform.position.x;

		if (!startGunAnimation && !LaserManagerReference.laserIsShooting) {
            ChangePlayerLook(speed);
            if (speed < -0.01f)
            {
                PlayFBXAnimationReference.PlayThisAnimOnce("moveleft");
            }
            if (speed > 0.01f)
            {
                PlayFBXAnimationReference.PlayThisAnimOnce("moveright");
            }
        }
        
        if (speed > 0.575f)
        {
            speed = 0.575f;
        }
        if (speed < -0.575f)
        {
            speed = -0.575f;
        }

        Vector3 finalPos = new Vector3(playerHolderReference.transform.position.x + speed, playerHolderReference.transform.position.y, playerHolderReference.transform.position.z);


        //if inside of edges move

        if (finalPos.x > edgeLeft && finalPos.x < edgeRight)
        {
            // MoveTowards limits the real motion to 15×deltaTime per frame (0.25 units at 60 fps);
            // the 0.575 clamp only limits the target.
            playerHolderReference.transform.position = Vector3.MoveTowards(playerHolderReference.transform.position, finalPos, Time.deltaTime * 15);
        }//if outside move to edge limit
        else
        {
            //if outside of left border
            if (finalPos.x < edgeLeft)
            {
                // Snapping straight to the edge keeps the holder from resting outside the range;
                // the same is done for the right edge below.
                finalPos = new Vector3(edgeLeft, playerHolderReference.transform.position.y, playerHolderReference.transform.position.z);
                playerHolderReference.transform.position = finalPos;
            }
            //if outside of right border
            if (finalPos.x > edgeRight)
            {
                finalPos = new Vector3(edgeRight, playerHolderReference.transform.position.y, playerHolderReference.transform.position.z);
                playerHolderReference.transform.position = finalPos;
            }

        }
    }

	/// <summary>
	/// Each of the three flags is checked separately, so more than one shot can fire in one call.
	/// Each shot sets the shooting look, starts the gun animation and spawns a flame under
	/// "protagonist" at a fixed local offset. It then clears its flag, spawns a bullet at the
	/// player's x and y with z 0, and plays the shot sound.
	/// </summary>
	void Shoot()
	{		
		if (ProjectReferenceClass.inputManagerRef.shootBlue && !prevWasPurple)
        {
            SetTextureForShooting();
			startGunAnimation = true;
			startFlameAnimation = true;
			GameObject tempFlame = Instantiate(Resources.Load("Player/Protagonist_shoot_blue")) as GameObject;
			tempFlame.transform.parent = playerHolderReference.transform.FindChild("protagonist");
			tempFlame.transform.localPosition = new Vector3(0.01963435f, 0.01963435f, 1.211609f);
            ProjectReferenceClass.inputManagerRef.shootBlue = false;

            GameObject tempBullet = Instantiate(Resources.Load("BlueBullet")) as GameObject;
			tempBullet.transform.position = new Vector3(playerReference.transform.position.x,playerReference.transform.position.y, 0);

            ProjectReferenceClass.SoundManagerRef.AddFxSound("Shoots", 1);
		}

		if (ProjectReferenceClass.inputManagerRef.shootRed && !prevWasPurple)
        {
            SetTextureForShooting();
			startGunAnimation = true;
			startFlameAnimation = true;
			GameObject tempFlame = Instantiate(Resources.Load("Player/Protagonist_shoot_red")) as GameObject;
			tempFlame.transform.parent = playerHolderReference.transform.FindChild("protagonist");
			tempFlame.transform.localPosition = new Vector3(0.01963435f, 0.01963435f, 1.211609f);
			ProjectReferenceClass.inputManagerRef.shootRed = false;

            GameObject tempBullet = Instantiate(Resources.Load("RedBullet")) as GameObject;
			tempBullet.transform.position = new Vector3(playerReference.transform.position.x,playerReference.transform.position.y, 0);
            ProjectReferenceClass.SoundManagerRef.AddFxSound("Shoots", 1);
		}

		// Purple is not blocked by prevWasPurple, unlike blue and red.
		if(ProjectReferenceClass.inputManagerRef.shootPurple)
        {
            SetTextureForShooting();
            startGunAnimation = true;
			startFlameAnimation = true;
			GameObject tempFlame = Instantiate(Resources.Load("Player/Protagonist_shoot_green"))as GameObject;
			tempFlame.transform.parent = playerHolderReference.transform.FindChild("protagonist");
			tempFlame.transform.localPosition = new Vector3(0.01963435f, 0.01963435f, 1.211609f);
			ProjectReferenceClass.inputManagerRef.shootPurple = false;

            GameObject tempBullet = Instantiate(Resources.Load("PurpleBullet")) as GameObject;
            tempBullet.transform.position = new Vector3(playerReference.transform.position.x, playerReference.transform.position.y, 0);

            ProjectReferenceClass.SoundManagerRef.AddFxSound("Shoots", 1);
		}

		// Clearing the flag only when no finger is down keeps blue and red blocked until every
		// touch has ended.
		if(Input.touchCount == 0)
			prevWasPurple = false;
	}

    void ChangePlayerLook(float speed)
    {
    }

    /// <summary>
    /// The texture is reloaded only when the name changes. Offset 0.667 with scale 0.33 shows the
    /// last third of the sheet. The "shoot" model animation plays on every call.
    /// </summary>
    void SetTextureForShooting()
    {
        if (currentTextureName != "Player_" + cannonType + "_Shoots")
        {

            currentTextureName = "Player_" + cannonType + "_Shoots";
            playerReference.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(.667f, 0));
            playerReference.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(.33f, 1));
            playerReference.GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/" + currentTextureName) as Texture2D;
        }

        PlayFBXAnimationReference.PlayThisAnimOnce("shoot");
    }

    /// <summary>
    /// Stop before Play restarts the legacy Animation from its start even if it is already playing;
    /// the Shield object is destroyed with the death.
    /// </summary>
    public void PlayDeathAnimation()
    {

        playerReference.GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/Player_" + cannonType + "_Dead") as Texture2D;
        playerReference.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, 0));
        playerReference.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, 1));
        playerReference.GetComponent<Animation>().Stop();
        playerReference.GetComponent<Animation>().Play();
        Destroy(GameObject.Find("Shield"));
    }
}

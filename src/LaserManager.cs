/*
 * Runs a timed laser skill. One timer counts both the cooldown and the gaps between shots. Once
 * the timer passes the cooldown, a ready sound plays and the icon glows, once per cycle. When the
 * input laser flag arrives while the skill is ready, the first beam fires. Update then fires the
 * rest of a six-beam burst at 0.4-second gaps and re-arms the cooldown.
 */
using UnityEngine;

public class LaserManager : MonoBehaviour {
	
	private float coolDownTimer;
	private float initialTime;
	private bool laserIsActive;
	private int shoots;
	private float shootTime;
	
	public bool laserIsShooting;
	private int currentShoot;

	private bool thisFlasedIconDone;	

	PlayFBXAnimation PlayFBXAnimationReference;
	NGUISkillReadyGlow NGUISkillReadyGlowReference;
	
	// Use this for initialization
	void Start () {
			
	}
	
	//creem el manager per als canons pels boti
	public void CustomConstructorLaserManager () {
		// Update reads all of these values, and the empty Start sets none of them. initialTime
		// starts equal to the cooldown, so the first Update pushes it past 35 and the skill starts
		// ready.
		laserIsShooting = false;
		shootTime = 0.4f;
		shoots = 6;
		currentShoot = shoots;
		coolDownTimer = 35.0f;
		initialTime = coolDownTimer;
		laserIsActive = true; //comença activa--------------------------------
		
	}
	
	// Update is called once per frame
	void Update () {
		initialTime += Time.deltaTime;
		if (!laserIsShooting) {
			if (initialTime > coolDownTimer) {
				if (!laserIsActive) {
					laserIsActive = true;			
				}
				
				// thisFlasedIconDone limits the ready sound and glow to once per cooldown. It is
				// re-armed during a burst.
				if (!thisFlasedIconDone) {
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Block pop",1.0f,false);
					NGUISkillReadyGlowReference.thisMustGlow = true;
					thisFlasedIconDone = true;
				}
			}else {
				NGUISkillReadyGlowReference.thisMustGlow = false;
			}
			if (laserIsActive) {
				if (ProjectReferenceClass.inputManagerRef.laser) {
					
					// This first beam is one of the six: currentShoot drops 6→5. The five left
					// fire whenever the timer passes 0.4 s, at about 0.4, 0.8, 1.2, 1.6 and 2.0 s.
					coolDownTimer = 35.0f;
					initialTime = 0.0f;
					laserIsActive = false;
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Laser",1.0f,false);
					GameObject LaserObject;
					LaserObject = Instantiate(Resources.Load("Laser")) as GameObject;
					LaserObject.transform.parent = GameObject.Find("PlayerHolder").transform;

					//el comptador es decreixent-----------------------------------------
					currentShoot--;
					laserIsShooting = true;
					// The beam keeps its prefab's y and z and takes the player's x.
					LaserObject.transform.position = new Vector3(ProjectReferenceClass.playerManagerRef.playerHolderReference.transform.position.x,LaserObject.transform.position.y,LaserObject.transform.position.z);
				}
			}
		}else {
			NGUISkillReadyGlowReference.thisMustGlow = false;
			PlayFBXAnimationReference.PlayThisAnimOnce("shoot");
			if (currentShoot > 0) {
				if (initialTime > shootTime) {
					initialTime = 0.0f;
					GameObject LaserObject;
					LaserObject = Instantiate(Resources.Load("Laser")) as GameObject;
					LaserObject.transform.parent = GameObject.Find("PlayerHolder").transform;
					LaserObject.transform.position = new Vector3(ProjectReferenceClass.playerManagerRef.playerHolderReference.transform.position.x,LaserObject.transform.position.y,LaserObject.transform.position.z);
					currentShoot--;				
				}
				
				if (!ProjectReferenceClass.AchievementsManagerRef.Power_up) {
					ProjectReferenceClass.AchievementsManagerRef.Power_up = true;
					GameObject.Find("ScriptsHolder").GetComponent<AchievementsManager>().UpdateAchievements();
				}
				
			}else {
				// The timer restarts here, so the 35-second cooldown counts from the end of the
				// burst. currentShoot is reloaded for the next one.
				initialTime = 0.0f;
				currentShoot = shoots;
				laserIsShooting = false;
			}
			
		}
		
		float returnTimeReference;
		returnTimeReference = initialTime;
		if (initialTime == 0.0f) {
			returnTimeReference = 35.0f;
		}
		
		if (laserIsShooting) {
			returnTimeReference = 0;
			thisFlasedIconDone = false;
		}
	}
}

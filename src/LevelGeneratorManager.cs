/*
 * Runs a per-level generator meter. Each orb adds 1, up to the level's target. When the meter is
 * full and Enter is pressed, it spawns the final blow prefab. It then kills the enemies one per
 * frame and completes the level. If the shield drops to zero, the meter hides, explodes once and
 * the game ends. Setup waits until the UI is moved on screen. A target of -1 turns the component
 * off.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelGeneratorManager : MonoBehaviour {
	
	private float showNotificationSuperWeaponTimer_Contor;
	
	public GameObject GeneratorBGReference;
	public GameObject GeneratorCurrentReference;
	internal bool resetGeneratorAtStart;
	private bool GeneratorExplosionDone;
	private bool finalBLowDone;
	private bool allActiveEnemiesArrayRead_Done;
	public GameObject Generator_dangerReference;
	public GameObject Generator_hitReference;
	public GameObject GeneratorExplosionReference;
	
	public GameObject PressEnterForSuperWeapon_Ref;
	public GameObject ShowMiddleTextForSuperWeapon_Ref;
	public GameObject FinalBlowPrefab_Ref;
	
	public GameObject GeneratorRefillEffect_Ref;
	
	private GameObject superWeapon;
	
	private Enemy[] allActiveEnemyes;
	
	/// <summary>
	/// Indexed by currentLevel. Index 0's -9999 is met by any life, but the positive check below
	/// keeps the prompt from showing. A -1 entry means the level has no generator.
	/// </summary>
	internal float [] levelGeneratorLifeArray = {-9999,65.0f,40.0f,-1,70.0f,100,-1};
	
	// Use this for initialization
	void Start () {
		resetGeneratorAtStart = false;
		GeneratorExplosionDone = false;
		showNotificationSuperWeaponTimer_Contor = 5.0f;//5 segons n'hi ha prou
	}
	
	// Update is called once per frame
	void Update () {
		
		if (resetGeneratorAtStart == false) {
			// An x of 9999 on the grandparent means the UI is parked off screen. Setup waits until
			// it is moved in.
			if (GeneratorBGReference.transform.parent.parent.transform.localPosition.x != 9999) {
				SetGeneratorInitialStatus();
				resetGeneratorAtStart = true;
			}
		}
		
		
		//si el generator esta a plena potencia i es presiona enter----------------------------------
		if (ProjectReferenceClass.levelGeneratorLife >= levelGeneratorLifeArray[ProjectReferenceClass.currentLevel]) {
			if (Time.timeScale == 1.0f) {
				if (PressEnterForSuperWeapon_Ref.activeInHierarchy == false) {
					if (ProjectReferenceClass.playerManagerRef.superWeaponActive == false) {
						if (levelGeneratorLifeArray[ProjectReferenceClass.currentLevel] > 0) {
							ProjectReferenceClass.SoundManagerRef.AddFxSound("PressEnter",1.0f,false);
							PressEnterForSuperWeapon_Ref.SetActive(true);
							ShowMiddleTextForSuperWeapon_Ref.SetActive(true);
							ShowMiddleTextForSuperWeapon_Ref.GetComponent<EffectManager>().PlayAnimation(0);
						}
					} 
				}
				if (Input.GetKeyDown(KeyCode.Return)) {
					// The null check lets Enter spawn only one prefab at a time.
					if (superWeapon == null) {
						//WE BEGIN THE BLOW CALCULATION HERE
						FireSpecialWeapon();
					}
				}
			}
		}else {
			PressEnterForSuperWeapon_Ref.SetActive(false);
			ShowMiddleTextForSuperWeapon_Ref.SetActive(false);	
		}
		// After firing, the first frame takes a snapshot of every Enemy and fades the sounds. Each
		// later frame kills one of them.
		if (finalBLowDone) {
			PressEnterForSuperWeapon_Ref.SetActive(false);
			ShowMiddleTextForSuperWeapon_Ref.SetActive(false);	
			ProjectReferenceClass.playerManagerRef.superWeaponActive = true;
			if (allActiveEnemiesArrayRead_Done == false) {
				allActiveEnemyes = UnityEngine.Object.FindObjectsOfType(typeof(Enemy)) as Enemy[];
				allActiveEnemiesArrayRead_Done = true;
				ProjectReferenceClass.SoundManagerRef.StopSoundsWithFade();
			}else {
				DestroyOneEnemyInArray ();
			}
		}
		
		if (Time.timeScale < 1.0f) {
			PressEnterForSuperWeapon_Ref.SetActive(false);
			ShowMiddleTextForSuperWeapon_Ref.SetActive(false);	
		}
		
		// The centre notice hides itself after 5 seconds, and the timer resets for its next
		// showing.
		if (ShowMiddleTextForSuperWeapon_Ref.activeInHierarchy) {
			showNotificationSuperWeaponTimer_Contor -= Time.deltaTime;
			if (showNotificationSuperWeaponTimer_Contor <= 0) {
				ShowMiddleTextForSuperWeapon_Ref.SetActive(false);
				showNotificationSuperWeaponTimer_Contor = 5.0f;
			}
		}
	}
	
	internal void GiveOrbToGenerator() {
		if (ProjectReferenceClass.levelGeneratorLife < levelGeneratorLifeArray[ProjectReferenceClass.currentLevel]) {
			ProjectReferenceClass.levelGeneratorLife += 1;
			// The refill effect moves from y -85 at empty to +100 at full. With a target of 40 and
			// a life of 20, y = -85 + 185 × 0.5 = 7.5.
			GeneratorRefillEffect_Ref.transform.localPosition = new Vector3(GeneratorRefillEffect_Ref.transform.localPosition.x,-85+(185* (ProjectReferenceClass.levelGeneratorLife/levelGeneratorLifeArray[ProjectReferenceClass.currentLevel])),GeneratorRefillEffect_Ref.transform.localPosition.z);
			GeneratorRefillEffect_Ref.GetComponent<Animation>().Play();
			SetGeneratorStatus();
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Generator_Refill",1.0f,false);
		}
	}
	
	private void DestroyOneEnemyInArray() {
		bool enemyNullInArray;
		enemyNullInArray = true;
			// The scan runs from the end and kills the last entry that is not null. An entry drops
			// out once it compares equal to null, as Unity reports for destroyed objects.
			for (int i=allActiveEnemyes.Length-1; i>=0;i--) {
				if (allActiveEnemyes[i] != null) {
					allActiveEnemyes[i].EnemyKilled();
					enemyNullInArray = false;
					break;
				}
			}
			
			// The level completes only when no live entry remains and the super weapon object is
			// gone.
			if (enemyNullInArray) {
				if (superWeapon == null) {
					// ALL ENEMIES HAVE BEEN KILLED, END LEVEL
					ProjectReferenceClass.GameManagerReference.LevelComplete();
				}
			}
	}
	
	private void FireSpecialWeapon() {
		finalBLowDone = true;
		superWeapon  = Instantiate(FinalBlowPrefab_Ref);
		superWeapon.transform.position = Vector3.zero;
		ProjectReferenceClass.SoundManagerRef.stopFxSounds();
		Debug.Log(Time.time+" <<<<   FireSpecialWeapon()   >>>> ");
	}
	
	private void SetGeneratorInitialStatus() {
		// Disabling the component runs OnDisable, which hides the prompts.
		if (levelGeneratorLifeArray[ProjectReferenceClass.currentLevel] == -1) {
			GeneratorBGReference.SetActive(false);
			GetComponent<LevelGeneratorManager>().enabled = false;
		}else {
			GeneratorBGReference.SetActive(true);
			ProjectReferenceClass.levelGeneratorLife = 0.0f;
			GeneratorExplosionDone = false;
			finalBLowDone = false;
			SetGeneratorStatus();
		}
	}
	
	
	internal void SetGeneratorStatus() {
		// Checking the image's enabled state lets this branch run only once per shield loss. The
		// explosion also needs setup to have finished.
		if (ProjectReferenceClass.shieldEquiped <= 0 && GeneratorBGReference.GetComponent<Image>().enabled == true) {
			GeneratorBGReference.GetComponent<Image>().enabled = false;
			GeneratorCurrentReference.GetComponent<Image>().enabled = false;
			if (GeneratorExplosionDone == false) {
				if (resetGeneratorAtStart) {
					GameObject GeneratorExplodeParticle;
					GeneratorExplodeParticle = Instantiate(GeneratorExplosionReference);
					GeneratorExplodeParticle.transform.parent = GeneratorBGReference.transform.parent;
					GeneratorExplodeParticle.transform.localPosition = new Vector3(405,-160.5f,-5f);
					GeneratorExplosionDone = true;
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Generator_explode",1.0f,false);
				}
			}
			ProjectReferenceClass.GameManagerReference.GameOver();
		}
		
		if (ProjectReferenceClass.shieldEquiped > 0) {
			GeneratorBGReference.GetComponent<Image>().enabled = true;
			GeneratorCurrentReference.GetComponent<Image>().enabled = true;

			// The fill maps life 0..target onto 0.121..0.945. With a target of 40 and a life of
			// 20, the fill is 0.121 + 0.824 × 0.5 = 0.533.
			GeneratorCurrentReference.GetComponent<Image>().fillAmount = 0.121f + 0.824f/levelGeneratorLifeArray[ProjectReferenceClass.currentLevel] * ProjectReferenceClass.levelGeneratorLife;
		}
	}
	
	/// <summary>
	/// Clears the super weapon state, so a later enable starts with no prompt, no weapon and a
	/// fresh enemy snapshot.
	/// </summary>
	void OnDisable() {
		if (PressEnterForSuperWeapon_Ref != null) {
			PressEnterForSuperWeapon_Ref.SetActive(false);
		}
		
		if (ShowMiddleTextForSuperWeapon_Ref != null) {
			ShowMiddleTextForSuperWeapon_Ref.SetActive(false);
		}
		
		if (superWeapon != null) {
			Destroy(superWeapon);
		}

		allActiveEnemiesArrayRead_Done = false;
		finalBLowDone = false;
		showNotificationSuperWeaponTimer_Contor = 5.0f;
	}
}

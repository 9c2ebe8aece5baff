using UnityEngine;

/// <summary>
/// Drives a level's lifecycle: start, background load, wave timing, pause state, game over and
/// level complete. Other scripts reach it through ProjectReferenceClass.GameManagerReference.
/// </summary>
public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Read purchases bool
	/// </summary>
	public bool readPurchases;
	
	/// <summary>
	/// Clear score bool
	/// </summary>
    public bool scoreClearedOnce; 
	
	/// <summary>
	/// Scripts are active bool
	/// </summary>
	private bool scriptsAreActive;
	
	/// <summary>
	/// Text that we want to see on the screen
	/// </summary>
    public string textToShow;
	
	/// <summary>
	/// Is Iphone bool
	/// </summary>
    public bool isIphone;
	
	/// <summary>
	/// The game center singleton.
	/// </summary>
	public GameCenterSingleton gcSingleton;
	
	/// <summary>
	/// Vector 3 top left for the button that leaves the mini game
	/// </summary>
	Vector3 TopLeftPosition;
	
	/// <summary>
	/// Vector 3 top right for the button that leaves the mini game
	/// </summary>
	Vector3 TopRightPosition;
	
/// <summary>
	/// The U (interface) i_ hud_ reference.
	/// </summary>
	public GameObject UI_Hud_Ref;
	
	/// <summary>
	/// The current loaded interface n_g_u i_ t_ tween_ base (or worldmap)
	/// </summary>
	public GameObject currentLoadedInterface;
	
	/// <summary>
	/// The current loaded popup (Settings, Howtoplay, HighScore)
	/// </summary>
	public GameObject currentLoadedPopup;
	
	/// <summary>
	/// The bottom controls reference game object.
	/// </summary>
	public GameObject BottomControls_Ref;
	
	public GameObject blockSkillBottomInfo_Ref;
	
	
	/// <summary>
	/// The info screen pause menu reference game object.
	/// </summary>
	public GameObject InfoScreenPauseMenu_Ref;
	
	/// <summary>
	/// The finished reference game object.
	/// </summary>
	public GameObject Finished_Ref;
	
	/// <summary>
	/// The LoadingInProgress bool.
	/// </summary>
	private bool LoadingInProgress;
	
	/// <summary>
	/// The game time.
	/// </summary>
	public float gameTime;
	
	/// <summary>
	/// On pause bool
	/// </summary>
	public bool onPause;
	
	/// <summary>
	/// Game paused bool
	/// </summary>
	public bool gamePaused;
	
	/// <summary>
	/// The deactivated game objects.
	/// </summary>
	System.Collections.Generic.List<GameObject> deactivatedGameObjects;
	
	/// <summary>
	/// The punish time.
	/// </summary>
	private float punishTime;
	
	/// <summary>
	/// The game started.
	/// </summary>
	internal bool gameStarted;	
	
	/// <summary>
	/// The score.
	/// </summary>
	private int score=100;
	
	/// <summary>
	/// The device set quality done bool
	/// </summary>
	private bool deviceSetQualityDone;
	
	/// <summary>
	/// Number representing witch back ground is currently active
	/// </summary>
	private int bgNumber=1 ;
	
	/// <summary>
	/// Switch interface bool
	/// </summary>
	private bool switchInterface;

	/// <summary>
	/// The show pause once for level1.
	/// </summary>
	internal bool showPauseOnceForLevel1;
	
	// Use this for initialization
	void Start () {
        readPurchases = false;
        scoreClearedOnce = false;
        deviceSetQualityDone = DetectAndSetQuality_IOS.SetIOS();
        showPauseOnceForLevel1=false;
        textToShow = "not iphone";
        isIphone = false;
		currentLoadedInterface=GameObject.Find("MainMenu");
	}

	/// <summary>
	/// Deactivates game objects.
	/// </summary>
	void DeactivateObjects()
	{
		// The list is rebuilt on every call, so only the buttons active at that moment are
		// remembered and later restored by ActivateGameObjects.
		deactivatedGameObjects = new System.Collections.Generic.List<GameObject>();
		
		// Only buttons that are currently visible are recorded, so restoring never shows a button
		// that was already hidden.
		if(GameObject.Find("BlockLockButton")!=null&&GameObject.Find("BlockLockButton").activeInHierarchy==true)
			deactivatedGameObjects.Add(GameObject.Find("BlockLockButton"));
		
		if(GameObject.Find("PauseButton")!=null&&GameObject.Find("PauseButton").activeInHierarchy==true)
			deactivatedGameObjects.Add(GameObject.Find("PauseButton"));
		
		for(int i = 0; i < deactivatedGameObjects.Count; i++)
		{
			// Collider and renderer are switched off instead of the GameObject, so GameObject.Find
			// can still locate the button later.
			deactivatedGameObjects[i].GetComponent<BoxCollider>().enabled=false;
			deactivatedGameObjects[i].GetComponent<MeshRenderer>().enabled=false;
		}			
	}
	
	/// <summary>
	/// Activates game objects.
	/// </summary>
	public void ActivateGameObjects()
	{
		if(deactivatedGameObjects!=null)
		{
			for(int i = 0; i < deactivatedGameObjects.Count; i++)
			{
				if(deactivatedGameObjects[i]!=null)
				{
					// Every recorded button except BlockLockButton is restored without conditions.
					if(deactivatedGameObjects[i].name.Contains("BlockLockButton")==false)
					{
						deactivatedGameObjects[i].GetComponent<BoxCollider>().enabled=true;
						deactivatedGameObjects[i].GetComponent<MeshRenderer>().enabled=true;
					}
					else
					{
						// BlockLockButton comes back only while block lock is not running and can
						// still be triggered; otherwise it stays hidden.
						if(GameObject.Find("ScriptsHolder").GetComponent<BlockLockManager>().blockLockStarted==false&&GameObject.Find("ScriptsHolder").GetComponent<BlockLockManager>().blockLockCanBeTriggerd)
						{
							deactivatedGameObjects[i].GetComponent<BoxCollider>().enabled=true;
							deactivatedGameObjects[i].GetComponent<MeshRenderer>().enabled=true;
						}
					}
				}
			}	
			// Clearing stops a second call from restoring the same buttons again.
			deactivatedGameObjects.Clear();
		}					
	}
		
	// Update is called once per frame
	void Update () {
		
		//check here witch levle we are in to know if userisPlayingThisLevel
		if(ProjectReferenceClass.currentLevel!=ProjectReferenceClass.playableLevels)
			ProjectReferenceClass.userisPlayingThisLevel=true;
		else
			ProjectReferenceClass.userisPlayingThisLevel=false;
		
		// Runs once, the first frame all references are ready, to lift the blocker.
		if(ProjectReferenceClass.allReferencesDone&&!scriptsAreActive)
		{
			scriptsAreActive=true;
			ProjectReferenceClass.BlockerManagerRef.DeactivateBlocker();
		}
						
		// The loader flag is consumed here, so ChangeBg and the level start run once per completed
		// load.
		if(ProjectReferenceClass.AssetsLoaderRef.loadingComplete)
		{
			ProjectReferenceClass.AssetsLoaderRef.loadingComplete=false;
			ChangeBg();
			ProjectReferenceClass.BlockerManagerRef.DeactivateBlocker();
            if (GameObject.Find("LoadingScreen(Clone)") != null)
                Destroy(GameObject.Find("LoadingScreen(Clone)"));
			ProjectReferenceClass.Tornado_protagonistReference.SetActive(false);
		}
		
		if(gameStarted)
		{
			// A zero timeScale is treated as paused, and the bottom controls are hidden for as
			// long as it lasts.
			if(Time.timeScale==0)
			{
				BottomControls_Ref.SetActive(false);
			}
			else
			{
				BottomControls_Ref.SetActive(true);
				// Level 3 never shows the block skill info, even after the skill is unlocked.
				if(ProjectReferenceClass.blockLockSkillUnlocked && ProjectReferenceClass.currentLevel!=3)
					blockSkillBottomInfo_Ref.SetActive(true);
				else
					blockSkillBottomInfo_Ref.SetActive(false);
			}						
			
			// The touched PauseButton opens the Pause screen; the flag is consumed, as InputManager
			// keeps it while time is stopped.
			if(ProjectReferenceClass.inputManagerRef.pauseButton)
			{
				ProjectReferenceClass.inputManagerRef.pauseButton=false;
				onPause=gamePaused=true;
				DeactivateObjects();
				Instantiate(Resources.Load("Interfaces/Pause"));
				Time.timeScale=0;
			}
			
			// The world map is hidden once per level; StartGame resets switchInterface to allow it
			// again.
			if(!switchInterface)
			{
				if(GameObject.Find("WorldMapProjectPrefab16x9")!=null && GameObject.Find("WorldMapProjectPrefab16x9").activeInHierarchy==true)
					GameObject.Find("WorldMapProjectPrefab16x9").SetActive(false);
				
				switchInterface=true;
			}
		
			// Wave time stops during game over, events, wind and block lock, so the waves wait for
			// these to finish.
			if(!ProjectReferenceClass.gameOver
				&&!ProjectReferenceClass.eventInProgress
				&&!ProjectReferenceClass.windInProgress
				&&!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted)
			{
					gameTime+=Time.deltaTime;
	
				// The next wave starts when gameTime passes the first entry of the current wave's
				// row. The empty catch ignores any exception thrown here, such as an index past
				// the last wave, so waves simply stop.
				try
				{
					if(gameTime>ProjectReferenceClass.CustomVariablesRef.enemyPercentList[ProjectReferenceClass.EnemyManagerRef.currentWave][0])
					{
						ProjectReferenceClass.EnemyManagerRef.UpdateWave();
					}
				}
				catch
				{}
			}			
			
			// On level 1 only, about two seconds in, the info pause menu opens once with its rules
			// reset.
			if(gameTime>2 && ProjectReferenceClass.currentLevel==1 && !showPauseOnceForLevel1)
			{
				InfoScreenPauseMenu_Ref.GetComponent<NGUI_InfoPauseMenu>().rule1ShownOnce_Done=false;
				InfoScreenPauseMenu_Ref.GetComponent<NGUI_InfoPauseMenu>().rulesShownOnce_Done=false;
				InfoScreenPauseMenu_Ref.GetComponent<NGUI_InfoPauseMenu>().pauseGame=true;
				
				showPauseOnceForLevel1=true;
			}
		}
		else
		{
			BottomControls_Ref.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Activates the scripts and starts the first wave
	/// </summary>
	void AfterGo()
	{
		// Scripts must be constructed before the first wave is spawned.
		ActivateScripts();
		ProjectReferenceClass.EnemyManagerRef.UpdateWave();
		gameStarted=true;
	}
	
	/// <summary>
	/// Loads the game.
	/// </summary>
	public void StartGame()
	{
		// Resets all per-level state before the assets load; the level starts later, in ChangeBg,
		// after loading completes.
		ProjectReferenceClass.playerHasLifesAndInvincible=false;
		// Every level starts with ten shields, as the world map's Startlevel and the last level's
		// teardown also give them; a start from the level select would otherwise have none.
		ProjectReferenceClass.shieldEquiped=10;
        //set invulnerable bool per player manager
		GameObject.Find("ScriptsHolder").GetComponent<PlayerManager>().current_invincibleTimer = 2;
       
       UI_Hud_Ref.SetActive(true);
	   
        //stop random return shoot
	   GameObject.Find("ScriptsHolder").GetComponent<RandomReturnShoot>().enabled = false;
	   // Lets Update hide the world map again once the new level has started.
	   switchInterface=false;
				
		ProjectReferenceClass.visiorIsActive=false;
		
		gameTime=0;
		
		ProjectReferenceClass.levelCoins=0;
		ProjectReferenceClass.levelScore=0;
		ProjectReferenceClass.gameOver=false;
		ProjectReferenceClass.showMenu=false;
		
		ProjectReferenceClass.AssetsLoaderRef.LoadGame();
		
		GetComponent<AutoEquipAllItems>().StartThis();
		
		if(GameObject.Find("Player")!=null){
			 GameObject.Find("Player").GetComponent<MeshRenderer>().GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(1,0));
		}
		GameObject.Find("FadeInOutAnimation").GetComponent<FadeInOutLevelAnimationScript>().NeedToFadeToWhite();
		GameObject.Find("LabelScore_Number").GetComponent<UnityEngine.UI.Text>().text="0";
		
		GetComponent<PerfectPlayManager>().updateOnceOnStart=false;
		GetComponent<LevelGeneratorManager>().resetGeneratorAtStart=false;
		ProjectReferenceClass.playerManagerRef.superWeaponActive=false;
		showPauseOnceForLevel1=false;
		
	}
	
	
	/// <summary>
	/// Loads new prefab from resources
	/// </summary>
	public void LoadInterface(string name,string moveType="[normal][back][popup]")
	{	
		// The blocker stays up until Update sees loadingComplete and deactivates it.
		ProjectReferenceClass.BlockerManagerRef.ActivateBlocker();
		
		LoadingInProgress=true;
		ProjectReferenceClass.AssetsLoaderRef.LoadNewPrefab(name,moveType);
	}
	
	/// <summary>
	/// Arrange coordinates with elements
	/// </summary>
	void AutoArrangeElements()
	{
		// Depth 23 is the camera distance at which the top-corner anchors are placed.
		TopLeftPosition = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height, 23));	
		GameObject.Find("AutoArrangeLeft").transform.position=new Vector3(TopLeftPosition.x,TopLeftPosition.y,TopLeftPosition.z);
		
		TopRightPosition = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 23));	
		GameObject.Find("AutoArrangeRight").transform.position=new Vector3(TopRightPosition.x,TopRightPosition.y,TopRightPosition.z);
	}
	
	private void ActivateScripts()
	{
		ProjectReferenceClass.playerManagerRef.enabled=true;
		ProjectReferenceClass.playerManagerRef.CustomConstructor();
		
		ProjectReferenceClass.EnemyManagerRef.enabled=true;
		// Each manager is enabled before its CustomConstructor runs.
		ProjectReferenceClass.EnemyManagerRef.CustomConstructor();
		
		ProjectReferenceClass.BlockLockManagerRef.enabled=true;
		ProjectReferenceClass.BlockLockManagerRef.CustomConstructor();
		
		ProjectReferenceClass.NumberComposerReference.enabled=true;
		
		ProjectReferenceClass.UIUpdateRef.enabled=true;
		ProjectReferenceClass.UIUpdateRef.CustomConstructorUi();
		
		ProjectReferenceClass.NumberComposerReference.CustomConstructor();
		
		ProjectReferenceClass.ScoreManagerRef.enabled=true;
		ProjectReferenceClass.ScoreManagerRef.CustomConstructor();

		
		ProjectReferenceClass.inputManagerRef.enabled=true;
		
		// The laser manager is constructed but left disabled.
		ProjectReferenceClass.LaserManagerRef.enabled=false;
		ProjectReferenceClass.LaserManagerRef.CustomConstructorLaserManager();
		
		ProjectReferenceClass.FanManagerRef.enabled=true;
		ProjectReferenceClass.FanManagerRef.CustomConstructorFan();
		
		GetComponent<LevelGeneratorManager>().enabled=true;		
	}

	/// <summary>
	/// Used to deactivate scripts
	/// </summary>
	public void DeactivateScripts()
	{
		ProjectReferenceClass.inputManagerRef.enabled=false;
		
		ProjectReferenceClass.playerManagerRef.enabled=false;
		ProjectReferenceClass.EnemyManagerRef.enabled=false;
		ProjectReferenceClass.BlockLockManagerRef.enabled=false;
		ProjectReferenceClass.ScoreManagerRef.enabled=false;
		ProjectReferenceClass.LaserManagerRef.enabled=false;
		ProjectReferenceClass.FanManagerRef.enabled=false;
		GetComponent<LevelGeneratorManager>().enabled=false;
	}
		
	/// <summary>
	/// Changes the background
	/// </summary>
	void ChangeBg()
	{		
		//5 Plan 9 from DIgital space
		if(ProjectReferenceClass.currentLevel==28 && ProjectReferenceClass.AchievementsManagerRef.Plan_9_from_outer_space==false)
			ProjectReferenceClass.AchievementsManagerRef.Plan_9_from_outer_space=true;
			
		//6 Heaven can wait
		if(ProjectReferenceClass.currentLevel==25 && ProjectReferenceClass.AchievementsManagerRef.Heaven_can_wait==false)
			ProjectReferenceClass.AchievementsManagerRef.Heaven_can_wait=true;
	
			// Levels map to backgrounds in groups of three, e.g. levels 10 to 12 use Bg6. The
			// order is not sequential, and level 31 uses Bg10. Any level outside 1 to 31 keeps the
			// previous bgNumber.
			if((ProjectReferenceClass.currentLevel==1) || (ProjectReferenceClass.currentLevel==2) || (ProjectReferenceClass.currentLevel==3)){bgNumber=1;}
			if((ProjectReferenceClass.currentLevel==4)||(ProjectReferenceClass.currentLevel==5)||(ProjectReferenceClass.currentLevel==6)){
				bgNumber=2;
				Debug.Log("temp bg is 1 change this !!!");
			}
			if((ProjectReferenceClass.currentLevel==7)||(ProjectReferenceClass.currentLevel==8)||(ProjectReferenceClass.currentLevel==9)){bgNumber=3;}
			if((ProjectReferenceClass.currentLevel==10)||(ProjectReferenceClass.currentLevel==11)||(ProjectReferenceClass.currentLevel==12)){bgNumber=6;}
			
			if((ProjectReferenceClass.currentLevel==13)||(ProjectReferenceClass.currentLevel==14)||(ProjectReferenceClass.currentLevel==15)){bgNumber=5;}
			if((ProjectReferenceClass.currentLevel==16)||(ProjectReferenceClass.currentLevel==17)||(ProjectReferenceClass.currentLevel==18)){bgNumber=8;} 
			if((ProjectReferenceClass.currentLevel==19)||(ProjectReferenceClass.currentLevel==20)||(ProjectReferenceClass.currentLevel==21)){bgNumber=9;} 			
			if((ProjectReferenceClass.currentLevel==22)||(ProjectReferenceClass.currentLevel==23)||(ProjectReferenceClass.currentLevel==24)){bgNumber=7;}
			if((ProjectReferenceClass.currentLevel==25)||(ProjectReferenceClass.currentLevel==26)||(ProjectReferenceClass.currentLevel==27)){bgNumber=2;}
			if((ProjectReferenceClass.currentLevel==28)||(ProjectReferenceClass.currentLevel==29)||(ProjectReferenceClass.currentLevel==30)){bgNumber=0;}//Plan 9 from Digital Space
			if((ProjectReferenceClass.currentLevel==31)){bgNumber=10;}
			
			// The music name is derived from the same number, e.g. bgNumber 6 gives "BgSound6".
			ProjectReferenceClass.bgSoundName="BgSound"+bgNumber;	
		
			// Requires a prefab at Resources/Backgrounds/Bg<n> and an object named BgHolder;
			// otherwise background is null and the next line throws.
			GameObject background = Instantiate(Resources.Load("Backgrounds/Bg"+bgNumber)) as GameObject;
			background.transform.parent=GameObject.Find("BgHolder").transform;
			background.name="Bg"+bgNumber;
		
		ProjectReferenceClass.playerManagerRef.ChangePlayerColor();
		
		AfterGo();
		
		// The level start also clears any pause and game-over state left from the previous level.
		Time.timeScale=1;
		ProjectReferenceClass.GameManagerReference.gamePaused=false;
		ProjectReferenceClass.GameManagerReference.onPause=false;
		ProjectReferenceClass.gameOver=false;
	}
	
	/// <summary>
	/// Causes the game over function.
	/// </summary>
	public void GameOver()
	{
		// Shared teardown runs first, then the game-over effects are added.
		PrepareToLeaveLevelArea();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Game_over_explosion",1,false);
		// Prevents a second explosion when GameOver is called again before the first one is
		// destroyed.
		if(GameObject.Find("GameOverAnimation(Clone)")==null)
			Instantiate(Resources.Load("Explosions/GameOverAnimation"));
		
		GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().UpdateSavedObjects(ProjectReferenceClass.SavedPropertiesList);
		GameObject.Find("protagonist").GetComponent<PlayFBXAnimation>().PlayThisAnimOnce("gameover");
		GameObject explosion=Instantiate(Resources.Load("Explosions/50_in_a_row")) as GameObject;
		explosion.transform.position=GameObject.Find("protagonist").transform.position;
	}
	
	/// <summary>
	/// Used to leave level area only not the interface
	/// </summary>
	public void PrepareToLeaveLevelArea()
	{
		gameStarted=false;
		// Setting gameOver stops wave timing in Update, and clearing gameStarted hides the
		// controls.
		ProjectReferenceClass.gameOver=true;
		ProjectReferenceClass.startPunishMode=false;
		ProjectReferenceClass.bossInitialAnimationComplete=false;
		ProjectReferenceClass.playerManagerRef.PlayDeathAnimation();
		
		//we must stop all events here
		ProjectReferenceClass.EnemyManagerRef.CancelInvoke();
		ProjectReferenceClass.ScoreManagerRef.CancelInvoke();
		
		
		DeactivateScripts();
		
		ProjectReferenceClass.BlockLockManagerRef.blockLockCanBeTriggerd = false;
		ProjectReferenceClass.eventIsPending=false;
		ProjectReferenceClass.eventInProgress=false;
		ProjectReferenceClass.EventManagerRef.ResetVars();
		ProjectReferenceClass.RandomReturnShootRef.enabled=false;
		InputManager.purpleIdle=false;
		InputManager.purplePressed=false;
		
		ProjectReferenceClass.ScoreManagerRef.ResetChain();
		
		if(GameObject.Find("Pause(Clone)")!=null)
			Destroy(GameObject.Find("Pause(Clone)"));
		
		//reset pause
		ProjectReferenceClass.GameManagerReference.gamePaused=false;
		ProjectReferenceClass.GameManagerReference.onPause=false;
		//activate objects if any are deactivated
		ProjectReferenceClass.GameManagerReference.ActivateGameObjects();
		// Resetting timeScale here undoes any pause that was active when the level ended.
		Time.timeScale=1;
		
		//reset things
		ProjectReferenceClass.playerHasLifesAndInvincible=false;
		ProjectReferenceClass.playerManagerRef.superWeaponActive=false;
		// Restores shieldEquiped to 10 for the next level.
		ProjectReferenceClass.shieldEquiped=10;
	}
	
	
	/// <summary>
	/// Level completed
	/// </summary>
	public void LevelComplete()
	{		
		// Same teardown as PrepareToLeaveLevelArea, but without the death animation or pause
		// reset, and with the level coins cleared.
		Finished_Ref.SetActive(true);
		Finished_Ref.GetComponent<EffectManager>().PlayAnimation (0);
		
		ProjectReferenceClass.gameOver=true;
		gameStarted=false;
		ProjectReferenceClass.startPunishMode=false;
		
		//we must stop all events here
		ProjectReferenceClass.EnemyManagerRef.CancelInvoke();
		ProjectReferenceClass.ScoreManagerRef.CancelInvoke();
		
		DeactivateScripts();
		
		ProjectReferenceClass.BlockLockManagerRef.blockLockCanBeTriggerd = false;
		ProjectReferenceClass.eventIsPending=false;
		ProjectReferenceClass.eventInProgress=false;
		ProjectReferenceClass.EventManagerRef.ResetVars();
		ProjectReferenceClass.RandomReturnShootRef.enabled=false;
		InputManager.purpleIdle=false;
		InputManager.purplePressed=false;
		
		ProjectReferenceClass.levelCoins=0; 
		ProjectReferenceClass.ScoreManagerRef.ResetChain();
		GameObject.Find("ScriptsHolder").GetComponent<CustomizationInterfaceManager>().UpdateSavedObjects(ProjectReferenceClass.SavedPropertiesList);	
	}
}

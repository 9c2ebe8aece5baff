/*
 * Holds game-wide state as static fields: manager components found on the ScriptsHolder object,
 * sound settings, inventory counts, prices, tutorial flags and store flags. Any script can read or
 * write these directly. Start fills in defaults and references and sets allReferencesDone as its
 * last step. MakeAdditionalReferences is a separate static call that needs the Block_Lock_Flash
 * object to exist. Update searches for Tornado_protagonist until it appears, then deactivates it
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectReferenceClass : MonoBehaviour {


	/// <summary>
	/// Each manager reference is set in Start from a component on ScriptsHolder.
	/// </summary>
	public static InputManager inputManagerRef;
	public static PlayerManager playerManagerRef;
	public static BlockLockManager BlockLockManagerRef;
	public static ShowSpriteSheetFrame ShowSpriteSheetFrameRef;
	public static EnemyManager EnemyManagerRef;
	public static BlockLockAnimationComplete BlockLockAnimationCompleteRef;
	public static GameManager GameManagerReference;
	public static NumberComposer NumberComposerReference;
	public static AssetsLoader AssetsLoaderRef;
	public static CustomTween CustomTweenRef;
	public static ScoreManager ScoreManagerRef;
	public static CustomVariables CustomVariablesRef;
	public static BlockerManager BlockerManagerRef;
	public static AchievementsManager AchievementsManagerRef;
	public static SoundManager SoundManagerRef;
	public static EventManager EventManagerRef;
	public static UIUpdate UIUpdateRef;
	public static RandomReturnShoot RandomReturnShootRef;
	public static LaserManager LaserManagerRef;
	public static VisiorManager VisorManagerRef;
    public static FanManager FanManagerRef;

	public static GameObject mainCameraRef;

	/// <summary>
	/// Set as the last step of Start, so it becomes true only after every lookup and default above
	/// has run without throwing.
	/// </summary>
	public static bool allReferencesDone;
	public static GameObject blockLockFlash;
	public static bool gameOver;
	public static bool fxIsOn;
	public static bool musicIsOn;
	public static bool showMenu;
	public static bool startPunishMode;
	public static bool visiorIsActive;

	public static string bgSoundName;

	public static int currentLevel;
	public static bool userisPlayingThisLevel;
	public static bool bossInitialAnimationComplete;
	public static bool eventIsPending;
	public static bool eventInProgress;
	public static bool windInProgress;


	/// <summary>
	/// Set by ReturnShoot when a shielded player is hit; cleared by PlayerManager once the
	/// invincibility window has run out.
	/// </summary>
	public static bool playerHasLifesAndInvincible;

	public static bool visorEquiped;
	public static bool laserEquiped;
    public static bool fanEquiped;
	public static int lifeEquiped;
	public static int lifeOwned;
	public static int bateryEquiped;
	public static int bateryOwned;
	public static bool megaBeteryEquiped;
	public static int megaBeteryOwned;
	/// <summary>
	/// Decreased by PlayerManager.DealDamageToPlayer. At zero or below, PlayerManager calls
	/// GameOver every running frame, and ReturnShoot ends the game on contact.
	/// </summary>
	public static int shieldEquiped;
	public static int shieldOwned;
	public static int happyfaceEquiped;
	public static int happyfaceOwned;
	public static float levelGeneratorLife;

	/// <summary>
	/// Increased by one for each coin trigger in PlayerManager.
	/// </summary>
	public static int levelCoins;
	public static int levelScore;

	public static bool goldCannon;
	public static bool silverCannon;
	public static bool bronzeCannon;

	public static bool fromMenu;	
    public static string equipThis;
	public static string buyThis;


	public static bool laserOwned;
    public static bool fanOwned;
	public static bool visorOwned;

	public static int batteryPrice;
	public static int megaBatteryPrice;
	public static int shieldPrice;
	public static int lifePrice;
	public static int happyFacePrice;
	public static int fanPrice;
	public static int laserPrice;
	public static int visorPrice;
	public static int playableLevels;

	public static bool coinPicked;
	public static int upgradeShootsPrice;
	public static int upgradeBlockLockPrice;


	public static bool tutorial1Shown;
	public static bool tutorial2Shown;
	public static bool tutorial3Shown;
	public static bool tutorial4Shown;
	public static bool tutorial5Shown;
	public static bool tutorial6Shown;
	public static bool tutorial7Shown;
	public static bool tutorial8Shown;
	public static bool tutorial9Shown;
	public static bool tutorial10Shown;
	public static bool tutorial11Shown;
	public static bool tutorial12Shown;
	public static bool tutorial13Shown;
	public static bool tutorial14Shown;
	public static bool tutorial15Shown;

	//unibill
	public static bool purchasingCannon;
	public static bool transactionRestored;
    /// <summary>
    /// Given "none" when declared; Start does not reset these two.
    /// </summary>
    public static string r1Item = "none";
    public static string l1Item = "none";
	public static bool faceBookLiked;
	public static bool getUnibillItemsOnce;

	//save in device
	public static int proj_HighScore;
	public static int proj_Coins;



	/// <summary>
	/// Created once by the static initializer; Start does not clear it.
	/// </summary>
	public static List<XMLSavedItemsManager> SavedPropertiesList = new List<XMLSavedItemsManager>();

    public static bool tutorialOnStage;
	public static bool transactionInProgress;
	public static bool highScoreReadingDone;
    public static bool blockLockSkillUnlocked;

	// Use this for initialization
	void Start () {

		// Prices and defaults are assigned on every Start, overwriting any values held before.
		batteryPrice = 150;
		megaBatteryPrice = 1500;
		shieldPrice = 150;		
		lifePrice = 250;
		happyFacePrice = 150;
		upgradeShootsPrice = 450;
		upgradeBlockLockPrice = 450;

        fanPrice = 6000;
        laserPrice = 8000;
		visorPrice = 5000;

		levelGeneratorLife = 0;

		fxIsOn = true;
		musicIsOn = true;

		mainCameraRef = GameObject.Find("Main Camera");

		// Each line searches for ScriptsHolder again; if it is missing, Find returns null and
		// GetComponent throws, which stops Start before allReferencesDone is set.
		inputManagerRef = GameObject.Find("ScriptsHolder").GetComponent<InputManager>();
		playerManagerRef = GameObject.Find("ScriptsHolder").GetComponent<PlayerManager>();
		BlockLockManagerRef = GameObject.Find("ScriptsHolder").GetComponent<BlockLockManager>();
		ShowSpriteSheetFrameRef = GameObject.Find("ScriptsHolder").GetComponent<ShowSpriteSheetFrame>();
		EnemyManagerRef = GameObject.Find("ScriptsHolder").GetComponent<EnemyManager>();
		GameManagerReference = GameObject.Find("ScriptsHolder").GetComponent<GameManager>();
		NumberComposerReference = GameObject.Find("ScriptsHolder").GetComponent<NumberComposer>();
		AssetsLoaderRef = GameObject.Find("ScriptsHolder").GetComponent<AssetsLoader>();
		CustomTweenRef = GameObject.Find("ScriptsHolder").GetComponent<CustomTween>();
		ScoreManagerRef = GameObject.Find("ScriptsHolder").GetComponent<ScoreManager>();
		CustomVariablesRef = GameObject.Find("ScriptsHolder").GetComponent<CustomVariables>();
		BlockerManagerRef = GameObject.Find("ScriptsHolder").GetComponent<BlockerManager>();
		AchievementsManagerRef = GameObject.Find("ScriptsHolder").GetComponent<AchievementsManager>();
		SoundManagerRef = GameObject.Find("ScriptsHolder").GetComponent<SoundManager>();
		EventManagerRef = GameObject.Find("ScriptsHolder").GetComponent<EventManager>();
		UIUpdateRef = GameObject.Find("ScriptsHolder").GetComponent<UIUpdate>();
		RandomReturnShootRef = GameObject.Find("ScriptsHolder").GetComponent<RandomReturnShoot>();
		LaserManagerRef = GameObject.Find("ScriptsHolder").GetComponent<LaserManager>();		
		VisorManagerRef = GameObject.Find("ScriptsHolder").GetComponent<VisiorManager> ();
		FanManagerRef = GameObject.Find("ScriptsHolder").GetComponent<FanManager>();

		visorEquiped = false;
        fanEquiped = false;
		laserEquiped = false;

		playableLevels = 1;
		currentLevel = 1;

		bateryEquiped = 0;
		bateryOwned = 0;

		megaBeteryOwned = 0;

		lifeEquiped = 0;
		lifeOwned = 0;

		shieldEquiped = 0;
		shieldOwned = 0;

		happyfaceEquiped = 0;
		happyfaceOwned = 0;

		

		faceBookLiked = false;
	

		purchasingCannon = false;
		transactionRestored = false;
		getUnibillItemsOnce = false;

		//save in device
		proj_HighScore = 0;
		proj_Coins = 0;

        tutorialOnStage = false;
		transactionInProgress = false;
		highScoreReadingDone = false;
        blockLockSkillUnlocked = false;

		// All fifteen tutorial flags start as already shown.
		tutorial1Shown = true;
		tutorial2Shown = true;
		tutorial3Shown = true;
		tutorial4Shown = true;
		tutorial5Shown = true;
		tutorial6Shown = true;
		tutorial7Shown = true;
		tutorial8Shown = true;
		tutorial9Shown = true;
		tutorial10Shown = true;
		tutorial11Shown = true;
		tutorial12Shown = true;
		tutorial13Shown = true;
		tutorial14Shown = true;
		tutorial15Shown = true;
        
        // Depends on CustomVariablesRef, which is assigned above, so this must stay after the
        // lookup block.
        CustomVariablesRef.currentBlockLockUpgrade = 3;
        CustomVariablesRef.currentShootUpgrade = 3;

		gameOver = false;

        allReferencesDone = true;

	}

	/// <summary>
	/// Not called from Start; if Block_Lock_Flash is not in the scene, GetComponent on the null
	/// result throws.
	/// </summary>
	public static void MakeAdditionalReferences()
	{
		blockLockFlash = GameObject.Find("Block_Lock_Flash");
		BlockLockAnimationCompleteRef = blockLockFlash.GetComponent<BlockLockAnimationComplete>();
	}
	public static string deviceType;
	// Update is called once per frame
    public static GameObject Tornado_protagonistReference;
    /// <summary>
    /// Ensures the tornado object is deactivated only once after it is found.
    /// </summary>
    bool tornadoProtagonistSet;
	/// <summary>
	/// GameObject.Find is called every frame until the object is found; it is then deactivated
	/// once, and the reference is kept after deactivation.
	/// </summary>
	void Update () {

        if (Tornado_protagonistReference == null)
        {
            Tornado_protagonistReference = GameObject.Find("Tornado_protagonist");
        }
        else
        {
            if (!tornadoProtagonistSet)
            {
                Tornado_protagonistReference.SetActive(false);
                tornadoProtagonistSet = true;
            }
        }
	}
}

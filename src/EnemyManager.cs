/*
 * Spawns enemies for the current level in waves, then moves the level on to its boss, smoke
 * effect, special event or completion. CustomConstructor reads the level's boss, smoke and event
 * settings from the per-level tables, finds the eight spawn lanes and sets the wave to -1. Each
 * UpdateWave call then advances the wave and copies its speed, spawn interval and cumulative
 * percentage limits from ProjectReferenceClass.CustomVariablesRef.enemyPercentList. While play is
 * not paused, Update advances a timer; once the timer passes the interval, GenerateEnemy compares
 * a 0–99 roll against those limits to pick a single enemy or a group pattern, whose generator
 * reads lane occupancy, places prefabs loaded from Resources, and resets the timer and roll. When
 * the waves run out, Update waits for the scene to empty before the boss, event or level-complete
 * call, and it also plays streak sounds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyManager : MonoBehaviour {

	/// <summary>
	/// Spawn points of the eight lanes, filled from the scene objects Line1 to Line8; index 0–7
	/// matches positionComponent and freePositions.
	/// </summary>
	public List<Transform> positions = new List<Transform>();
	/// <summary>
	/// Last CannonMadly spawned on each lane; the lane stays blocked for cannons while its entry
	/// refers to a live object, since Unity's == treats a destroyed object as null.
	/// </summary>
	public GameObject[] free_CannonMadly_Positions = new GameObject[8];
	/// <summary>
	/// Lane occupancy rebuilt before each spawn: 1 means occupied and 0 means free.
	/// </summary>
	public int[] freePositions = new int[8];
	public List<CheckFreePosition> positionComponent = new List<CheckFreePosition>();

	/// <summary>
	/// Prefab names under Resources/Enemies, so their indices matter: the single-enemy bands choose
	/// from 0–6, Line, Square and Roof use only 0 and 1, the Multi patterns use 0, 1, 4 and 5, and
	/// 10–15 belong to their own generators.
	/// </summary>
	string[] enemyTypes = new string[] {"Madly_Red","Madly_Blue", "Madly_Purple", "Multi", "Zombie_Blue", "Zombie_Red", "Zombie_Purple"  , "Square",  "Line",   "Roof",  "Blinky", "Stony"   ,  "DoubleStony", "Flippy", "4in1","CannonMadly"};
	string[] eventTypesL29 = new string[] {"LineZombie", "2LineZombie", "FullZombie"};
	int[] lvl29EnemyNumbers = new int[] {50, 50, 14};

	/// <summary>
	/// Running totals of a wave's percentage columns, so enemyLimit[i] is the highest roll that
	/// falls in band i.
	/// </summary>
	private int[] enemyLimit;
	private float enemyTimer;
	/// <summary>
	/// Roll from 0 to 99, kept until a spawn succeeds and only then rerolled.
	/// </summary>
	private int currentEnemy;

	public int currentWave;
	int lvl29CurrentEvent;
	GameObject ScriptsHolderReference;
	public int enemiesKilled;
	public int zombieKilled;
	public int multiKilled;


	/// <summary>
	/// Streak threshold reached now, and the last one whose sound was played.
	/// </summary>
	int currentExplosion,oldExplosion;
	/// <summary>
	/// Set when the waves are exhausted; Update then stops spawning and waits for the boss, event
	/// or completion.
	/// </summary>
	bool levelCommpete;
	public bool bossIsActive;
	/// <summary>
	/// Set together with levelCommpete and consumed on the first clear frame, so ShowBoss runs
	/// once.
	/// </summary>
	bool activateBoss;
	/// <summary>
	/// Level 30 only: holds spawning after a wave change until no Enemy is left in the scene.
	/// </summary>
	bool waveWasUpdated;

	//Boss
	//Smoke
	//EVENT

	string[] showBossOn = new string[] { "none", "1_none", "2_none", "3_Boinky", "4_none", "5_none", "6_none", "7_none", "8_none", "9_Boinky", "10_none", "11_none", "12_none", "13_none", "14_none", "15_none", "16_none", "17_none", "18_Switchy", "19_none", "20_none", "21_none", "22_none", "23_none", "24_none", "25_none", "26_none", "27_none", "28_none", "29_none", "30_none", "31_LordAne" };

	/// <summary>
	/// Boss prefab name for the level, or "none".
	/// </summary>
	string bossType;


	/// <summary>
	/// One entry per level, indexed by ProjectReferenceClass.currentLevel, in the form
	/// "level_type#wave": the smoke prefab and the wave index at which it is spawned.
	/// </summary>
	string[] showSmokeOn = new string[] {"none","1_none#0", "2_none#0", "3_none#0", "4_none#0", "5_none#0", "6_none#0", "7_none#0", "8_none#0", "9_none#0", "10_Simple#1", "11_none#0", "12_Simple#1", "13_none#0", "14_none#0", "15_none#0", "16_none#0", "17_none#0", "18_none#0", "19_none#0", "20_none#0", "21_none#0", "22_none#0", "23_Thunder#1", "24_none#0", "25_none#0", "26_Thunder#1", "27_none#0", "28_none#0", "29_none#0", "30_none#0", "31_none#0"};


	string smokeType;
	int smokeNumber;


	/// <summary>
	/// One entry per level in the form "level_type%count#wave": the event name, the enemy count
	/// passed to ShowEvent, and a wave value.
	/// </summary>
	string[] showEventOn = new string[] { "none", "1_none%0#0", "2_LineMadly%10#0", "3_none%0#0", "4_none%0#0", "5_none%0#0", "6_none%0#0", "7_none%0#0", "8_none%0#0", "9_none%0#0", "10_none%0#0", "11_none%0#0", "12_none%0#0", "13_none%0#0", "14_none%0#0", "15_none%0#0", "16_none%0#0", "17_none%0#0", "18_none%0#0", "19_none%0#0", "20_none%0#0", "21_none%0#0", "22_none%0#0", "23_none%0#0", "24_none%0#0", "25_none%0#0", "26_none%0#0", "27_none%0#0", "28_2LineMadly%50#0", "29_FullMadly%14#0", "30_none%0#0", "31_none%0#0" };


	string eventType;
	int eventEnemies;
	int eventWave;

	/// <summary>
	/// Prepares the manager for ProjectReferenceClass.currentLevel and must run before Update or
	/// UpdateWave, since both rely on the lanes, limits and level settings set up here.
	/// </summary>
	public void CustomConstructor()
	{
		lvl29CurrentEvent = 0;
		
		// Keeps everything after the first underscore: "3_Boinky" gives "Boinky"; the leading
		// "none" entry has no underscore, so IndexOf returns -1 and the whole string is kept.
		bossType = showBossOn[ProjectReferenceClass.currentLevel].Substring(showBossOn[ProjectReferenceClass.currentLevel].IndexOf("_") + 1);

		// For "10_Simple#1" the underscore is at 2 and the hash at 9, so Substring(3, 6) gives
		// "Simple".
		smokeType = showSmokeOn[ProjectReferenceClass.currentLevel].Substring(showSmokeOn[ProjectReferenceClass.currentLevel].IndexOf("_") + 1, showSmokeOn[ProjectReferenceClass.currentLevel].IndexOf("#") - (showSmokeOn[ProjectReferenceClass.currentLevel].IndexOf("_") + 1));

		// Digits after the hash: 1 in that example, so the smoke appears when the wave index
		// reaches 1; a failed parse leaves 0.
		int.TryParse(showSmokeOn[ProjectReferenceClass.currentLevel].Substring(showSmokeOn[ProjectReferenceClass.currentLevel].IndexOf("#") + 1), out smokeNumber);

		// For "2_LineMadly%10#0" the underscore is at 1 and the percent sign at 11, so
		// Substring(2, 9) gives "LineMadly".
		eventType = showEventOn[ProjectReferenceClass.currentLevel].Substring(showEventOn[ProjectReferenceClass.currentLevel].IndexOf("_") + 1, showEventOn[ProjectReferenceClass.currentLevel].IndexOf("%") - (showEventOn[ProjectReferenceClass.currentLevel].IndexOf("_") + 1));

		// Text between the percent sign and the hash: "10" in that example.
		int.TryParse(showEventOn[ProjectReferenceClass.currentLevel].Substring(showEventOn[ProjectReferenceClass.currentLevel].IndexOf("%") + 1, showEventOn[ProjectReferenceClass.currentLevel].IndexOf("#")- (showEventOn[ProjectReferenceClass.currentLevel].IndexOf("%") + 1)), out eventEnemies);

		// Digits after the hash: 0 in that example.
		int.TryParse(showEventOn[ProjectReferenceClass.currentLevel].Substring(showEventOn[ProjectReferenceClass.currentLevel].IndexOf("#") + 1), out eventWave);


		// Cleared first so a second call does not append a second set of lanes.
		positions.Clear();
		positionComponent.Clear();

		// Starting at the interval lets the first spawn happen on the first frame that adds any
		// time.
		enemyTimer = ProjectReferenceClass.CustomVariablesRef.timeBetweenEnemies;
		// The scene must hold Line1..Line8 and matching LineNCollider objects with
		// CheckFreePosition; Find yields null otherwise and the member access throws.
		for(int i = 1; i <= 8; i++)
		{
			positions.Add(GameObject.Find("Line"+i).transform);
			positionComponent.Add(GameObject.Find("Line"+i+"Collider").GetComponent<CheckFreePosition>());
		}

		CheckPercents();

		// DeterminLimits indexes the table by currentWave, so it needs a real wave here; this
		// fills enemyLimit before any frame can reach GenerateEnemy.
		currentWave = 0;

		DeterminLimits();
		// AfterGo's UpdateWave then moves on to wave 0, the first row.
		currentWave = -1;

		currentEnemy = Random.Range(0, 100);

		levelCommpete = false;
		tutorial1Shown = false;
		tutorial2Shown = false;

		ScriptsHolderReference = GameObject.Find("ScriptsHolder");

		// Clears the shared tutorial flags for the new level.
		ProjectReferenceClass.tutorial1Shown = false;
		ProjectReferenceClass.tutorial2Shown = false;
		ProjectReferenceClass.tutorial3Shown = false;
		ProjectReferenceClass.tutorial10Shown = false;
	}

	LevelGeneratorManager LevelGeneratorManager_Ref = null;
	bool tutorial1Shown, tutorial2Shown;
	/// <summary>
	/// Moves to the next wave and applies its settings. On the last wave it repeats that wave when
	/// the level has no event and its levelGeneratorLifeArray entry is not -1; otherwise it ends
	/// the wave phase and arms the boss. Does nothing once the level is complete.
	/// </summary>
	public void UpdateWave()
	{
		// Looked up once and cached; LevelGeneratorManager must sit on this same GameObject.
		if (LevelGeneratorManager_Ref == null)
		{
			LevelGeneratorManager_Ref = GetComponent<LevelGeneratorManager>();
		}

		if (!levelCommpete)
		{
			bool stayOnLastWave = false;
			// Count - 1 is the last wave index; the first call after CustomConstructor takes the
			// wave from -1 to 0.
			if(currentWave < ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Count - 1)
				currentWave++;
			else if(eventType == "none" && LevelGeneratorManager_Ref.levelGeneratorLifeArray[ProjectReferenceClass.currentLevel] != -1)
			{
				// Repeats the last wave; its speed gets a level bonus below.
				currentWave = ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Count - 1;
				stayOnLastWave = true;
				
			}
			else{
				// Waves are exhausted: currentWave stays on the last row, and Update handles the
				// boss or completion once the scene is empty.
				activateBoss = true;
				levelCommpete = true;
			}

			// Level 30 defers the speed change to Update, which applies it only after the previous
			// wave's enemies are gone.
			if(ProjectReferenceClass.currentLevel != 30)
			{
				ProjectReferenceClass.CustomVariablesRef.enemyspeed = ProjectReferenceClass.CustomVariablesRef.enemyPercentList[currentWave][1];
				// The bonus is added after the speed is reloaded from the table, so it does not
				// pile up over repeated calls: a table speed of 3 on level 3 always becomes 5.
				if(stayOnLastWave)
				{
					if(ProjectReferenceClass.currentLevel == 1)
						ProjectReferenceClass.CustomVariablesRef.enemyspeed+=0.5f;
					if(ProjectReferenceClass.currentLevel == 2)
						ProjectReferenceClass.CustomVariablesRef.enemyspeed+=0.5f;
					if(ProjectReferenceClass.currentLevel == 3)
						ProjectReferenceClass.CustomVariablesRef.enemyspeed+=2f;
					if(ProjectReferenceClass.currentLevel == 4)
						ProjectReferenceClass.CustomVariablesRef.enemyspeed+=0.5f;
					if(ProjectReferenceClass.currentLevel == 5)
						ProjectReferenceClass.CustomVariablesRef.enemyspeed+=0.5f;
				}
			}
			// Column 2 of the wave row is the spawn interval that GenerateEnemy compares with
			// enemyTimer.
			ProjectReferenceClass.CustomVariablesRef.timeBetweenEnemies = ProjectReferenceClass.CustomVariablesRef.enemyPercentList[currentWave][2];

			// Rebuilds the band limits so the next roll uses the new wave's percentages.
			DeterminLimits();

			// Spawns the smoke once, when the wave index matches; on level 10 that is wave 1.
			if (smokeType != "none" && currentWave == smokeNumber)
			{
				GenerateSmoke(smokeType);
			}

			// A pending event sends Update into its first branch, which holds spawning until the
			// scene is clear and then starts the event.
			if (levelCommpete && eventType != "none")
			{
				ProjectReferenceClass.eventIsPending = true;
				Debug.Log(Time.time + " show Event " );
			}
			if(ProjectReferenceClass.currentLevel == 30)
				waveWasUpdated = true;

		}
	}

	/// <summary>
	/// Loads the boss from Resources/Enemies and sets bossIsActive, which keeps Update from calling
	/// LevelComplete; "none" spawns nothing.
	/// </summary>
	void ShowBoss(string bossName)
	{
		if (bossName != "none")
		{
			GameObject tempBoss = (GameObject)Instantiate(Resources.Load("Enemies/" + bossName));
			tempBoss.name = bossName;
			bossIsActive = true;
		}
	}

	/// <summary>
	/// Turns the current wave's percentage columns, from index 3 on, into cumulative limits: a row
	/// ending in 20, 30, 0, 50 gives 20, 50, 50, 100, so rolls 0–20 pick band 0, 21–50 band 1, band
	/// 2 never, and 51–99 band 3. The int cast truncates fractional entries.
	/// </summary>
	public void DeterminLimits()
	{		
		enemyLimit = new int[ProjectReferenceClass.CustomVariablesRef.enemyPercentList[currentWave].Length - 3];

		int sum = 0, i = 0;
		for(int j = 3; j < ProjectReferenceClass.CustomVariablesRef.enemyPercentList[currentWave].Length; j++, i++)
		{
			sum += (int)ProjectReferenceClass.CustomVariablesRef.enemyPercentList[currentWave][j];
			enemyLimit[i] = sum;
		}
	}

	/// <summary>
	/// Sums each wave's percentage columns, which should total 100 so that every roll from 0 to 99
	/// lands in a band.
	/// </summary>
	void CheckPercents()
	{
		for(int i = 0; i < ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Count; i++)
		{
			int sum = 0;

			for(int j = 3; j < ProjectReferenceClass.CustomVariablesRef.enemyPercentList[i].Length; j++)
			{
				sum += (int)ProjectReferenceClass.CustomVariablesRef.enemyPercentList[i][j];
			}

			if(sum != 100)
			{
			}
		}
	}

	// Update is called once per frame
	void Update () {

		// Nothing advances while the game is over, a menu is open or the super weapon is active,
		// so the spawn timer freezes.
		if(!ProjectReferenceClass.gameOver && !ProjectReferenceClass.showMenu && ! ProjectReferenceClass.playerManagerRef.superWeaponActive)
		{
			if (!ProjectReferenceClass.eventIsPending)
			{
				
				if (!levelCommpete)
				{
					// Spawn time accrues only outside block locks and wind; during wind the else
					// branch runs the timer back at half speed, which delays the next spawn.
					if (!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted && !ProjectReferenceClass.windInProgress)
					{
						enemyTimer += Time.deltaTime;
						if (ProjectReferenceClass.currentLevel == 30)
						{
							//Daca mai sunt inamici in scena, asteapta
							if (waveWasUpdated)
							{
								// Level 30: after UpdateWave, spawning waits until the scene holds
								// no Enemy, then applies the new wave's speed and resumes on the
								// next frame.
								if(!FindObjectOfType(typeof(Enemy)))
								{
									waveWasUpdated = false;
									ProjectReferenceClass.CustomVariablesRef.enemyspeed = ProjectReferenceClass.CustomVariablesRef.enemyPercentList[currentWave][1];
								}
							}
							else
								GenerateEnemy();
						}
						else
							GenerateEnemy();
					}
					else
						if(ProjectReferenceClass.windInProgress)
							enemyTimer -= Time.deltaTime/2.0f;

				}
				else //level complete
					if (FindObjectsOfType(typeof(Enemy)).Length == 0 &&
					    	GameObject.FindGameObjectsWithTag("EnemiesTag").Length == 0  
					    )
				{
					// An entry of -1 ends the level through the boss or LevelComplete; any other
					// value leads to the event instead.
					if (LevelGeneratorManager_Ref.levelGeneratorLifeArray[ProjectReferenceClass.currentLevel] == -1)
					{
						// Also waits until every CoinScript object is gone.
						if (!FindObjectOfType(typeof(CoinScript)))
						{
							// The first clear frame spawns the boss. LevelComplete follows only
							// once bossIsActive is false, and levelCommpete is reset so it is
							// called once; with bossType "none" it follows on the next frame.
							if (activateBoss)
							{
								activateBoss = false;
								ShowBoss(bossType);
							}
							else if(!bossIsActive)
							{
								levelCommpete = false;
								ProjectReferenceClass.GameManagerReference.LevelComplete();
							}
						}
					}
					else if (!ProjectReferenceClass.eventInProgress &&
					         !FindObjectOfType(typeof(Enemy)) &&
					         !FindObjectOfType(typeof(ReturnShoot)))
					{
						// Here level 2's LineMadly event raises the current speed by 0.5, while
						// the pending-event path sets a flat 1.5.
						if (ProjectReferenceClass.currentLevel == 2 && eventType == "LineMadly")
						{
							ProjectReferenceClass.CustomVariablesRef.enemyspeed += 0.5f;
						}
						// Set before ShowEvent so this block does not fire again on the next
						// frame.
						ProjectReferenceClass.eventInProgress = true;
						ProjectReferenceClass.EventManagerRef.ShowEvent(eventType, eventEnemies);
					}

				}
			}
			else if (!ProjectReferenceClass.eventInProgress &&
					         !FindObjectOfType(typeof(Enemy)) &&
					         !FindObjectOfType(typeof(ReturnShoot)))
			{
				if (ProjectReferenceClass.currentLevel == 2 && eventType == "LineMadly")
				{
					ProjectReferenceClass.CustomVariablesRef.enemyspeed = 1.5f;
				}
				
				ProjectReferenceClass.eventInProgress = true;
				ProjectReferenceClass.EventManagerRef.ShowEvent(eventType, eventEnemies);
			}

			// Maps the streak to the highest threshold it has reached, so 17 shots give 15 and 45
			// give 40; below 5 only oldExplosion is reset and currentExplosion keeps its last
			// value.
			if (ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 50)
			{
				currentExplosion = 50;
			}
			else
			{
				if (ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 40)
				{
					currentExplosion = 40;
				}
				else if (ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 30)
				{
					currentExplosion = 30;
				}
				else if (ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 20)
				{
					currentExplosion = 20;
				}
				else if(ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 15)
				{
					currentExplosion = 15;
				}
				else if (ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 10)
				{
					currentExplosion = 10;
				}
				else if (ProjectReferenceClass.ScoreManagerRef.consecutiveShoots >= 5)
				{
					currentExplosion = 5;
				}
				else
				{
					oldExplosion = 0;
				}
			}

	            // oldExplosion stops the same streak sound from repeating every frame while the
	            // count stays on a threshold; a streak that falls below 5 forgets it.
	            if(ProjectReferenceClass.ScoreManagerRef.consecutiveShoots == currentExplosion && oldExplosion != currentExplosion)
	            {
	                oldExplosion = currentExplosion;
	                // The sound name follows the threshold, for example "20_in_a_row", and plays
	                // only on the frame the count equals it exactly.
	                ProjectReferenceClass.SoundManagerRef.AddFxSound(currentExplosion + "_in_a_row", 1.0f , false);
	            }
		}

	}



	/// <summary>
	/// Runs once the timer passes the wave's interval and takes the first band whose limit is at
	/// least the roll: bands 0–6 go to GenerateSingleEnemy, and bands 7–20 each go to one pattern
	/// or special enemy. A roll above every limit it checks spawns nothing and keeps the timer and
	/// roll, as does any generator whose lane check fails, so the attempt repeats next frame.
	/// </summary>
	void GenerateEnemy()
	{
		if (enemyTimer > ProjectReferenceClass.CustomVariablesRef.timeBetweenEnemies)
		{
			// With 40 at index 6 and 70 at index 7, rolls up to 40 give single enemies and rolls
			// 41–70 give GenerateSquare.
			if (currentEnemy <= enemyLimit[6])
			{
				GenerateSingleEnemy();
			}
			else if (currentEnemy <= enemyLimit[7])
			{
				GenerateSquare();
			}
			else if (currentEnemy <= enemyLimit[8])
			{
				GenerateLine();
			}
			else if (currentEnemy <= enemyLimit[9])
			{
				GenerateRoof();
			}
			else if (currentEnemy <= enemyLimit[10])
			{
				GenerateMultiSquare();
			}
			else if (currentEnemy <= enemyLimit[11])
			{
				GenerateMultiLine();
			}
			else if (currentEnemy <= enemyLimit[12])
			{
				GenerateMultiRoof();
			}
			else if (currentEnemy <= enemyLimit[13])
			{
				GenerateStaircase1();
			}
			else if (currentEnemy <= enemyLimit[14])
			{
				GenerateStaircase2();
			}
			else if (currentEnemy <= enemyLimit[15])
			{
				GenerateFlippy();
			}
			else if (currentEnemy <= enemyLimit[16])
			{
				GenerateStony();
			}
			else if (currentEnemy <= enemyLimit[17])
			{
				GenerateBlinky();
			}
			else if (currentEnemy <= enemyLimit[18])
			{
				GenerateDoubleStony();
			}
			else if (currentEnemy <= enemyLimit[19])
			{
				Generate4in1();
			}
			else if (currentEnemy <= enemyLimit[20])
			{
				GenerateCannon_Madly();
			}
		}
	}

	/// <summary>
	/// Places four enemies side by side on lanes position..position+3, with a start lane from 0 to
	/// 2, and only when all four lanes are free.
	/// </summary>
	void GenerateMultiRoof()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 3);

		//OCCUPIED
		if (freePositions[position] != 1)
		{
			bool ok = true;
			for (int i = position; i < position + 4; i++)
			{
				if (freePositions[i] == 1)
				{
					ok = false;
				}
			}
			if (ok)
			{
				for (int i = 0; i < 4; i++)
				{
					int enemyType = Random.Range(0, 6);
					// Integer Random.Range excludes its maximum, so values 0–5 are drawn and 2 and
					// 3 are rejected, leaving type indices 0, 1, 4 and 5.
					while (enemyType == 3 || enemyType == 2)
						enemyType = Random.Range(0, 6);
					GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
					tempEnemy.transform.position = positions[position + i].position;	
					MakeEnemyBlink(tempEnemy);
				}
				enemyTimer = 0;
				currentEnemy = Random.Range(0, 100);
			}
		}
	}

	/// <summary>
	/// Stacks four enemies on one lane from 0 to 5, each one localScale.y above the last; only that
	/// base lane is checked.
	/// </summary>
	void GenerateMultiLine()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 6);

		//OCCUPIED
		if (freePositions[position] != 1)
		{
			for (int i = 0; i < 4; i++)
			{
				int enemyType = Random.Range(0, 6);
				while (enemyType == 3 || enemyType == 2)
				enemyType = Random.Range(0, 6);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
				tempEnemy.transform.position = new Vector3(positions[position].position.x,
					positions[position].position.y + i * (tempEnemy.transform.localScale.y), positions[position].position.z);
				MakeEnemyBlink(tempEnemy);
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Builds a 2×2 block on lanes position and position+1, with position from 0 to 4: a bottom row
	/// on the lane points and a top row one enemy height above lane position's height.
	/// </summary>
	void GenerateMultiSquare()
	{
		CheckForAvailablePositions();
		
		Debug.Log("MS");
		int position = Random.Range(0, 5);

		//OCCUPIED
		if (freePositions[position] != 1 && freePositions[position + 1] != 1)
		{			
			//instantiem in rai
			for (int i = 0; i < 2; i++)
			{			
				int enemyType = Random.Range(0, 6);
				while (enemyType == 3 || enemyType == 2)
					enemyType = Random.Range(0, 6);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
				tempEnemy.transform.position = positions[position + i].position;	
				MakeEnemyBlink(tempEnemy);
			}
			//instantiem rai
			for (int i = 0; i < 2; i++)
			{				
				int enemyType = Random.Range(0, 6);
				while (enemyType == 3 || enemyType == 2)
					enemyType = Random.Range(0, 6);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
				tempEnemy.transform.position = new Vector3(positions[position + i].position.x,
					positions[position].position.y + (tempEnemy.transform.localScale.y), positions[position].position.z);	
				MakeEnemyBlink(tempEnemy);
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Needs the four lanes position-3..position free, with position from 3 to 5; enemy i goes on
	/// lane position-i, raised i heights. For example, position 5 puts the base on lane 5 and the
	/// top enemy on lane 2, three heights up.
	/// </summary>
	void GenerateStaircase1()
	{
		CheckForAvailablePositions();
		int position = Random.Range(3, 6);
		bool ok = true;

		for (int i = position - 3; i <= position; i++)
		{
			if (freePositions[i] == 1)
			{
				ok = false;
			}
		}
		if (ok)
		{
			for (int i = 0; i < 4; i++)
			{				
				int enemyType = Random.Range(0, 6);
				while (enemyType == 3 || enemyType == 2)
					enemyType = Random.Range(0, 6);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
				tempEnemy.transform.position = new Vector3(positions[position - i].position.x,
					positions[position].position.y + (i * tempEnemy.transform.localScale.y), positions[position].position.z);	
				MakeEnemyBlink(tempEnemy);
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Mirror of GenerateStaircase1: lanes position..position+3 with position from 0 to 2, so the
	/// steps climb toward the higher lane indices.
	/// </summary>
	void GenerateStaircase2()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 3);
		bool ok = true;

		for (int i = position; i < position + 4; i++)
		{
			if (freePositions[i] == 1)
			{
				ok = false;
			}
		}
		if (ok)
		{
			for (int i = 0; i < 4; i++)
			{			
				
				int enemyType = Random.Range(0, 6);
				while (enemyType == 3 || enemyType == 2)
					enemyType = Random.Range(0, 6);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" +enemyTypes[enemyType]));
				tempEnemy.transform.position = new Vector3(positions[position + i].position.x,
					positions[position].position.y + (i * tempEnemy.transform.localScale.y), positions[position].position.z);	
				MakeEnemyBlink(tempEnemy);
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Places four Madly enemies (type 0 or 1) on four adjacent free lanes; a start lane from 0 to
	/// 4 keeps the last lane within 7.
	/// </summary>
	void GenerateRoof()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 5);

		//OCCUPIED
		if (freePositions[position] != 1)
		{
			bool ok = true;
			for (int i = position; i < position + 4; i++)
			{
				if (freePositions[i] == 1)
				{
					ok = false;
				}
			}
			if (ok)
			{
				for (int i = 0; i < 4; i++)
				{
					
					int enemyType =  Random.Range(0, 2);
					GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
					tempEnemy.transform.position =  positions[position + i].position;
					MakeEnemyBlink(tempEnemy);
				}
				enemyTimer = 0;
				currentEnemy = Random.Range(0, 100);
			}
		}
	}

	/// <summary>
	/// Stacks four Madly enemies on one lane from 0 to 7; each height uses the new enemy's own
	/// localScale.y.
	/// </summary>
	void GenerateLine()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 8);

		//OCCUPIED
		if (freePositions[position] != 1)
		{
			for (int i = 0; i < 4; i++)
			{
				int enemyType =  Random.Range(0, 2);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
				tempEnemy.transform.position = new Vector3(
					positions[position].position.x, positions[position].position.y + i * (tempEnemy.transform.localScale.y), 
					positions[position].position.z);
				MakeEnemyBlink(tempEnemy);
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Builds a 2×2 Madly block; a start lane from 0 to 6 keeps position+1 within the eight lanes.
	/// </summary>
	void GenerateSquare()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 7);

		//OCCUPIED
		if (freePositions[position] != 1 && freePositions[position + 1] != 1)
		{
			//instantiem in rai
			for (int i = 0; i < 2; i++)
			{
				int enemyType =  Random.Range(0, 2);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
				tempEnemy.transform.position =  positions[position + i].position;
				MakeEnemyBlink(tempEnemy);
			}
			//instantiem rai
			for (int i = 0; i < 2; i++)
			{				
				int enemyType = Random.Range(0, 2);
				GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" +enemyTypes[enemyType]));
				tempEnemy.transform.position = new Vector3(positions[position + i].position.x, 
					positions[position].position.y + (tempEnemy.transform.localScale.y), positions[position].position.z);	
				MakeEnemyBlink(tempEnemy);
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Loads "Stony_Red" or "Stony_Blue". Only a roll of 1 picks Blue, so with three colours Blue
	/// comes one time in three and Red two.
	/// </summary>
	void GenerateStony()
	{		
		CheckForAvailablePositions();		
		int enemyType = 11;
		int position = Random.Range(0, 6);
		
		if (freePositions[position] != 1)
		{
			string color = "Red";
			int colorRoll = Random.Range(0, ProjectReferenceClass.CustomVariablesRef.StonyNumberOfColors);
			if (colorRoll == 1)
			{
				color = "Blue";
			}
			GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" +enemyTypes[enemyType] + "_" + color));
			tempEnemy.transform.position = positions[position].position;
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Places one DoubleStony on a free lane from 0 to 5, with no recolouring or blink setup.
	/// </summary>
	void GenerateDoubleStony()
	{
		CheckForAvailablePositions();
		int enemyType = 12;
		int position = Random.Range(0, 6);
		if (freePositions[position] != 1)
		{
			GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
			tempEnemy.transform.position = positions[position].position;
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Places one Blinky on a free lane from 0 to 5, then recolours it and gives it random blink
	/// delays.
	/// </summary>
	void GenerateBlinky()
	{
		CheckForAvailablePositions();
		int enemyType = 10;
		int position = Random.Range(0, 6);
		if (freePositions[position] != 1)
		{
			GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
			tempEnemy.transform.position = positions[position].position;
			SetEnemyMultiColor(tempEnemy);
			MakeEnemyBlink(tempEnemy);
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Places one Flippy on a free lane from 0 to 5 and recolours it, with no blink setup.
	/// </summary>
	void GenerateFlippy()
	{
		CheckForAvailablePositions();
		int enemyType = 13;
		int position = Random.Range(0, 6);
		if (freePositions[position] != 1)
		{
			GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
			tempEnemy.transform.position = positions[position].position;
			SetEnemyMultiColor(tempEnemy);
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Places one 4in1 on a free lane from 0 to 7 and recolours it.
	/// </summary>
	void Generate4in1()
	{
		CheckForAvailablePositions();
		int enemyType = 14;
		int position = Random.Range(0, 8);
		if (freePositions[position] != 1)
		{
			GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
			tempEnemy.transform.position = positions[position].position;
			SetEnemyMultiColor(tempEnemy);
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Uses the cannon-aware lane check, so a lane that still holds a live CannonMadly is skipped,
	/// then records the new cannon for its lane.
	/// </summary>
	void GenerateCannon_Madly()
	{
		CheckForAvailablePositionsCannonMadly();
		int enemyType = 15;
		int position = Random.Range(0, 8);
		
		if (freePositions[position] != 1)
		{
			GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
			tempEnemy.transform.position = positions[position].position;
			SetEnemyMultiColor(tempEnemy);
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
			free_CannonMadly_Positions[position] = tempEnemy;
		}
	}

	/// <summary>
	/// Loads the prefab Smokes/&lt;type&gt;_Smoke, for example Smokes/Simple_Smoke.
	/// </summary>
	void GenerateSmoke(string type)
	{
		Instantiate(Resources.Load("Smokes/"+type+ "_Smoke"));
	}

	/// <summary>
	/// Chooses the type from the same cumulative limits: the first non-zero limit at or above the
	/// roll. Zero limits are skipped so that a roll of 0 does not pick a type with a 0% share; with
	/// limits 0, 0, 30 a roll of 0 picks index 2.
	/// </summary>
	void GenerateSingleEnemy()
	{
		CheckForAvailablePositions();
		int position = Random.Range(0, 8);

		//OCCUPIED
		if (freePositions[position] != 1)
		{
			int enemyType = 0;
			for (int i = 0; i < enemyLimit.Length; i++)
			{
				if (enemyLimit[i] != 0 && currentEnemy <= enemyLimit[i])
				{
					enemyType = i;
					break;
				}
			}
		

			if (enemyType < enemyTypes.Length)
				{
				// Group names are only logged here, but the timer and roll still reset, so that
				// spawn passes without an enemy.
				if (enemyTypes[enemyType] != "Square" && enemyTypes[enemyType] != "Line" && enemyTypes[enemyType] != "Roof")
				{
					GameObject tempEnemy = (GameObject)Instantiate(Resources.Load("Enemies/" + enemyTypes[enemyType]));
					tempEnemy.transform.position = positions[position].position;
					// Instantiated objects are named after the prefab plus "(Clone)", so this
					// matches the Multi prefab.
					if (tempEnemy.name.Contains("Multi"))
					{
						SetEnemyMultiColor(tempEnemy);
					}
					MakeEnemyBlink(tempEnemy);
				}
				else
				{
					Debug.Log ("         STOP    ERROR      enemyType !!! " + enemyType + "  enemyTypes[enemyType] -> " + enemyTypes[enemyType]);
				}
			}
			enemyTimer = 0;
			currentEnemy = Random.Range(0, 100);
		}
	}

	/// <summary>
	/// Works like CheckForAvailablePositions, but a free lane still counts as occupied while
	/// free_CannonMadly_Positions holds a live cannon for it.
	/// </summary>
	void CheckForAvailablePositionsCannonMadly()
	{
		for (int i = 0; i < positionComponent.Count; i++)
		{
			if (positionComponent[i].isFree)
			{
				if(free_CannonMadly_Positions[i] == null)
				{
					freePositions[i] = 0;
				}
				else
				{
					freePositions[i] = 1;
				}
			}
			else
			{
				freePositions[i] = 1;
			}
		}

		string free = string.Empty;
		for (int i = 0; i < freePositions.Length; i++)
		{
			free += freePositions[i] + " ";
		}
	}

	/// <summary>
	/// Rebuilds freePositions from each lane collider's isFree flag; each generator calls it just
	/// before reading lanes.
	/// </summary>
	void CheckForAvailablePositions()
	{
		for (int i = 0; i < positionComponent.Count; i++)
		{
			if (positionComponent[i].isFree)
			{
				freePositions[i] = 0;
			}
			else
			{
				freePositions[i] = 1;
			}
		}

		string free = string.Empty;
		for (int i = 0; i < freePositions.Length; i++)
		{
			free += freePositions[i] + " ";
		}
	}

	/// <summary>
	/// Gives the enemy's dog_eyes component start and middle delays of 1, 2 or 3; enemies without
	/// children are left alone.
	/// </summary>
	public void MakeEnemyBlink(GameObject tempEnemy)
	{
		if(tempEnemy.transform.childCount > 0)
		{
			dog_eyes randomBlinkComponent = tempEnemy.GetComponentInChildren<dog_eyes>();
			if (randomBlinkComponent != null)
			{
				randomBlinkComponent.DelayStart = Random.Range(1, 4);
				randomBlinkComponent.DelayMiddle = Random.Range(1, 4);
			}
		}
	}

	/// <summary>
	/// Strips the colour and "(Clone)" suffix from the name, draws a colour, and renames the object
	/// "&lt;base&gt;_Red(Clone)", "_Blue(Clone)" or "_Purple(Clone)", so its colour can be read
	/// back from the name. A Multi that already has a colour gets a different one.
	/// </summary>
	public void SetEnemyMultiColor(GameObject tempEnemy)
	{
		// Stays -1 when the name carries no colour, as with a fresh "Multi(Clone)", so any colour
		// is accepted below.
		int previousColor = -1;
		if (tempEnemy.name.Contains("Multi"))
		{
			if (tempEnemy.name.Contains("Red"))
			{
				previousColor = 0;
			}
			if (tempEnemy.name.Contains("Blue"))
			{
				previousColor = 1;
			}
			if (tempEnemy.name.Contains("Purple"))
			{
				previousColor = 2;
			}
		}
	
		int color;
		Texture2D texture = null;
		
		if (tempEnemy.name.Contains("_"))
		{
			// "Multi_Blue(Clone)" becomes "Multi"; a name without an underscore loses "(Clone)"
			// instead, so "Blinky(Clone)" becomes "Blinky".
			tempEnemy.name = tempEnemy.name.Remove(tempEnemy.name.IndexOf("_"));
		}
		else
		{
			tempEnemy.name = tempEnemy.name.Remove(tempEnemy.name.IndexOf("(Clone)"), 7);
			
		}

		if (tempEnemy.name.Contains("Blinky"))
		{
			color = UnityEngine.Random.Range(0, ProjectReferenceClass.CustomVariablesRef.BlinkyNumberOfColors);
		}
		else if (tempEnemy.name.Contains("Multi"))
		{
			do
			{
				color = UnityEngine.Random.Range(0, ProjectReferenceClass.CustomVariablesRef.MultiNumberOfColors);

			} while (previousColor == color);
		}
		else
		{
			// Other enemies get 0 or 1; 4in1 and CannonMadly then override this with their own
			// colour counts.
			color = UnityEngine.Random.Range(0, 2);
		}	

		if (tempEnemy.name.Contains("4in1"))
		{
			color = UnityEngine.Random.Range(0, ProjectReferenceClass.CustomVariablesRef.Enemy4in1NumberOfColors);
		}

		if (tempEnemy.name.Contains("CannonMadly"))
		{
			color = UnityEngine.Random.Range(0, ProjectReferenceClass.CustomVariablesRef.Cannon_MadlyNumberOfColors);
		}		

		// Only 0, 1 and 2 map to colours; any other draw leaves the stripped name.
		if (color == 0)
		{
			
				texture = (Texture2D)Resources.Load("Textures/" + tempEnemy.name + "RedBody");
			
			tempEnemy.name = tempEnemy.name + "_Red(Clone)";

		}
		if (color == 1)
		{			
			texture = (Texture2D)Resources.Load("Textures/" + tempEnemy.name + "BlueBody");
			tempEnemy.name = tempEnemy.name + "_Blue(Clone)";
		}
		if (color == 2)
		{			
			texture = (Texture2D)Resources.Load("Textures/" + tempEnemy.name + "PurpleBody");
			tempEnemy.name = tempEnemy.name + "_Purple(Clone)";
		}

		// Clears colorSetDone on the child ChangeEnemyTintColor after the rename; the call throws
		// if no child has that component.
		tempEnemy.GetComponentInChildren<ChangeEnemyTintColor>().colorSetDone = false;
	}
}

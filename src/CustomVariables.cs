/*
 * Holds the tunable gameplay numbers for a level as public fields, which other code reaches
 * through ProjectReferenceClass.CustomVariablesRef. UpdateLevelBasedVars first resets a common set
 * of points, coin caps and color counts. It then applies overrides keyed on
 * ProjectReferenceClass.currentLevel. CustomizationInterfaceManager.ReadCustomizationXML writes
 * many of the same fields, such as FlippyChangeTime, StonyHits and blockLockActiveTime, along with
 * the wave table, so whichever of the two runs later decides those values. Fields that a given
 * level never assigns keep whatever value they held before.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomVariables : MonoBehaviour
{
	public float time;

	/// <summary>
	/// ReadCustomizationXML sets this from index 1 of the first wave row, and sets
	/// timeBetweenEnemies below from index 2 of the same row.
	/// </summary>
	public float enemyspeed;

	public float timeBetweenEnemies;

	/// <summary>
	/// Holds one float[24] row per wave, filled by ReadCustomizationXML. Indices 3 and up are
	/// percentage slots that CheckPercents expects to add up to exactly 100.
	/// </summary>
	public List<float[]> enemyPercentList = new List<float[]>();

	public float returnShootSpeed;

	public float bulletSpeed;

	public int madlyHits;

	public int multiHits;

	public int blinkyHits;

	public int zombieHits;

	public int madlyPoints;

	public int flippyPoints;

	public int multiPoints;

	public int zombiePoints;

	public int stonyPoints;

	public int blinkyPoints;

	public int doubleStonyPoints;

	public int Zone1Points;

	public int Zone2Points;

	public int Zone3Points;

	public int Zone4Points;

	public float blockLockActiveTime;

	public float blockLockLoadingTime;

	public int FlippyNumberOfColors;

	public float FlippyChangeTime;

	public int StonyHits;

	public int StonyNumberOfColors;

	public int BlinkyNumberOfColors;

	public float BlinkyVisibleTimeMin;

	public float BlinkyVisibleTimeMax;

	public float BlinkyInvisibleTime;

	public float DoubleStonyCalm;

	public float DoubleStonyAngry;

	public int MultiNumberOfColors;

	public int Enemy4in1NumberOfColors;

	public int Cannon_MadlyNumberOfColors;

	public float CloudRepeatTime;

	public int BoinkyColors;

	public bool ReturnShootsBoinky;

	public int BoinkyLives;

	public float MinBoinkyAttackTime;

	public float MaxBoinkyAttackTime;

	/// <summary>
	/// Read from index 1 to SwitchyLives. Each branch that fills this array sizes it SwitchyLives +
	/// 1, so index 0 stays at zero.
	/// </summary>
	public int[] SwitchyCollors;

	public int SwitchyLives;

	public int currentBlockLockUpgrade;

	public int currentShootUpgrade;

	public int madlyMaxCoins;

	public int zombieMaxCoins;

	public int multiMaxCoins;

	public int flippyMaxCoins;

	public int stonyMaxCoins;

	public int doubleStonyMaxCoins;

	public int blinkyMaxCoins;

	private void Start()
	{
	}

	/// <summary>
	/// Overrides are applied in source order, so when two blocks match the same level, the later
	/// one wins for any field both assign.
	/// </summary>
	public void UpdateLevelBasedVars()
	{
		madlyPoints = 1;
		multiPoints = 1;
		flippyPoints = 1;
		zombiePoints = 1;
		stonyPoints = 1;
		doubleStonyPoints = 1;
		blinkyPoints = 1;
		stonyPoints = 1;
		FlippyChangeTime = 1.2f;
		StonyHits = 8;
		blockLockActiveTime = 5f;
		madlyMaxCoins = 1;
		multiMaxCoins = 3;
		zombieMaxCoins = 2;
		flippyMaxCoins = 3;
		stonyMaxCoins = 3;
		doubleStonyMaxCoins = 3;
		blinkyMaxCoins = 3;
		Enemy4in1NumberOfColors = 3;
		Cannon_MadlyNumberOfColors = 3;
		if (ProjectReferenceClass.currentLevel == 13)
		{
			StonyNumberOfColors = 1;
		}
		else
		{
			StonyNumberOfColors = 2;
		}
		// Level 18 and above start with 0.8 for both values. Levels 16 and 17 get their own values
		// further down, and level 26 assigns 0.8 again.
		if (ProjectReferenceClass.currentLevel >= 18)
		{
			DoubleStonyAngry = 0.8f;
			DoubleStonyCalm = 0.8f;
		}
		// Example: level 20 takes the else branch (4, 6, 1.5 and 3 colors), then the level 20
		// block below replaces these with 1, 2, 1 and 2 colors. Level 26 likewise ends at 1, 2, 1
		// but with 3 colors.
		if (ProjectReferenceClass.currentLevel <= 19)
		{
			BlinkyVisibleTimeMin = 2f;
			BlinkyVisibleTimeMax = 4f;
			BlinkyInvisibleTime = 1.5f;
			BlinkyNumberOfColors = 2;
		}
		else
		{
			BlinkyVisibleTimeMin = 4f;
			BlinkyVisibleTimeMax = 6f;
			BlinkyInvisibleTime = 1.5f;
			BlinkyNumberOfColors = 3;
		}
		if (ProjectReferenceClass.currentLevel == 22)
		{
			FlippyNumberOfColors = 2;
		}
		else
		{
			FlippyNumberOfColors = 3;
		}
		if (ProjectReferenceClass.currentLevel <= 12)
		{
			MultiNumberOfColors = 3;
		}
		else
		{
			MultiNumberOfColors = 3;
		}
		if (ProjectReferenceClass.currentLevel == 1)
		{
			SwitchyLives = 5;
			// Five lives map to indices 1 to 5, holding 3, 2, 2, 1 and 1 colors.
			SwitchyCollors = new int[6];
			SwitchyCollors[1] = 3;
			SwitchyCollors[2] = 2;
			SwitchyCollors[3] = 2;
			SwitchyCollors[4] = 1;
			SwitchyCollors[5] = 1;
		}
		if (ProjectReferenceClass.currentLevel == 3)
		{
		}
		if (ProjectReferenceClass.currentLevel == 9)
		{
			ReturnShootsBoinky = false;
			BoinkyColors = 3;
			BoinkyLives = 10;
			MinBoinkyAttackTime = 2f;
			MaxBoinkyAttackTime = 5f;
		}
		if (ProjectReferenceClass.currentLevel == 10)
		{
			CloudRepeatTime = 30f;
		}
		if (ProjectReferenceClass.currentLevel == 11)
		{
			CloudRepeatTime = 25f;
		}
		if (ProjectReferenceClass.currentLevel == 12)
		{
			CloudRepeatTime = 30f;
		}
		if (ProjectReferenceClass.currentLevel == 16)
		{
			DoubleStonyAngry = 1f;
			DoubleStonyCalm = 1.5f;
		}
		if (ProjectReferenceClass.currentLevel == 17)
		{
			DoubleStonyAngry = 0.8f;
			DoubleStonyCalm = 0.8f;
		}
		if (ProjectReferenceClass.currentLevel == 18)
		{
			SwitchyLives = 5;
			SwitchyCollors = new int[SwitchyLives + 1];
			SwitchyCollors[1] = 3;
			SwitchyCollors[2] = 2;
			SwitchyCollors[3] = 2;
			SwitchyCollors[4] = 1;
			SwitchyCollors[5] = 1;
		}
		if (ProjectReferenceClass.currentLevel == 20)
		{
			BlinkyVisibleTimeMin = 1f;
			BlinkyVisibleTimeMax = 2f;
			BlinkyInvisibleTime = 1f;
			BlinkyNumberOfColors = 2;
		}
		if (ProjectReferenceClass.currentLevel == 23)
		{
			CloudRepeatTime = 22f;
		}
		if (ProjectReferenceClass.currentLevel == 24)
		{
			ReturnShootsBoinky = true;
			BoinkyColors = 4;
			BoinkyLives = 35;
			MinBoinkyAttackTime = 1f;
			MaxBoinkyAttackTime = 3f;
		}
		if (ProjectReferenceClass.currentLevel == 26)
		{
			CloudRepeatTime = 20f;
			BlinkyVisibleTimeMin = 1f;
			BlinkyVisibleTimeMax = 2f;
			BlinkyInvisibleTime = 1f;
			BlinkyNumberOfColors = 3;
			DoubleStonyAngry = 0.8f;
			DoubleStonyCalm = 0.8f;
		}
		if (ProjectReferenceClass.currentLevel == 27)
		{
		}
		if (ProjectReferenceClass.currentLevel == 31)
		{
			// Seven lives need an array of length 8 because index 0 is not read. This block also
			// sets Boinky lives and attack times but not BoinkyColors, which keeps its earlier
			// value.
			SwitchyLives = 7;
			SwitchyCollors = new int[8];
			SwitchyCollors[1] = 4;
			SwitchyCollors[2] = 4;
			SwitchyCollors[3] = 3;
			SwitchyCollors[4] = 3;
			SwitchyCollors[5] = 3;
			SwitchyCollors[6] = 3;
			SwitchyCollors[7] = 2;
			ReturnShootsBoinky = true;
			BoinkyLives = 50;
			MinBoinkyAttackTime = 1f;
			MaxBoinkyAttackTime = 3f;
		}
	}
}

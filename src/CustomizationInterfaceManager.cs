/*
 * Loads level tuning into the shared CustomVariables component and mirrors it as text. On Start,
 * CustomConstructor runs ReadCustomizationXML, which writes fixed defaults to
 * ProjectReferenceClass.CustomVariablesRef. That method also builds the wave table for levels 1 to
 * 5 from hard-coded float arrays. CustomConstructor then copies each number into a private string
 * field and each wave row into EnemyPercentList as strings. CheckPercents checks that each wave
 * row's percentage slots add up to 100 and gathers one error line per row that does not.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class CustomizationInterfaceManager : MonoBehaviour
{
	private CustomVariablesXMLManager tempinstance;

	private bool showOnGui;

	private string blockLockActiveTime;

	private string blockLockLoadingTime;

	private string multiHits;

	private string zombieHits;

	private string returnShootSpeed;

	private string bulletSpeed;

	private string Zone1Points;

	private string Zone2Points;

	private string Zone3Points;

	private string Zone4Points;

	private string FlippyChangeTime;

	private string FlippyNumberOfColors;

	private string StonyHits;

	private string BlinkyNumberOfColors;

	private string BlinkyVisibleTimeMin;

	private string BlinkyInvisibleTime;

	private string DoubleStonyCalm;

	private string DoubleStonyAngry;

	private string MultiNumberOfColors;

	/// <summary>
	/// Matches any single character that is not a digit or a period.
	/// </summary>
	private Regex rgx = new Regex("[^0-9.]");

	/// <summary>
	/// Text copy of CustomVariables.enemyPercentList, with one inner list of strings per wave row.
	/// </summary>
	private List<List<string>> EnemyPercentList = new List<List<string>>();

	private WaveXMLManager tempinstanceWave;

	/// <summary>
	/// Only CheckPercents sets this, and only to true. errorMessage collects the matching text.
	/// </summary>
	private bool showError;

	private string errorMessage;

	private string BlinkyVisibleTimeMax;

	private XMLSavedItemsManager instanceXMLStringsManager;

	private void Start()
	{
		CustomConstructor();
	}

	/// <summary>
	/// ReadCustomizationXML must run before the copies below, because they read the values it has
	/// just written.
	/// </summary>
	public void CustomConstructor()
	{
		UnityEngine.Debug.Log("custo ");
		CopyXMLInAPPData();
		ReadCustomizationXML();
		showOnGui = true;
		// Each number is turned into text with ToString, which uses the current culture's number
		// format.
		blockLockActiveTime = ProjectReferenceClass.CustomVariablesRef.blockLockActiveTime.ToString();
		blockLockLoadingTime = ProjectReferenceClass.CustomVariablesRef.blockLockLoadingTime.ToString();
		multiHits = ProjectReferenceClass.CustomVariablesRef.multiHits.ToString();
		zombieHits = ProjectReferenceClass.CustomVariablesRef.multiHits.ToString();
		returnShootSpeed = ProjectReferenceClass.CustomVariablesRef.returnShootSpeed.ToString();
		bulletSpeed = ProjectReferenceClass.CustomVariablesRef.bulletSpeed.ToString();
		Zone1Points = ProjectReferenceClass.CustomVariablesRef.Zone1Points.ToString();
		Zone2Points = ProjectReferenceClass.CustomVariablesRef.Zone2Points.ToString();
		Zone3Points = ProjectReferenceClass.CustomVariablesRef.Zone3Points.ToString();
		Zone4Points = ProjectReferenceClass.CustomVariablesRef.Zone4Points.ToString();
		FlippyChangeTime = ProjectReferenceClass.CustomVariablesRef.FlippyChangeTime.ToString();
		FlippyNumberOfColors = ProjectReferenceClass.CustomVariablesRef.FlippyNumberOfColors.ToString();
		StonyHits = ProjectReferenceClass.CustomVariablesRef.StonyHits.ToString();
		BlinkyNumberOfColors = ProjectReferenceClass.CustomVariablesRef.BlinkyNumberOfColors.ToString();
		BlinkyInvisibleTime = ProjectReferenceClass.CustomVariablesRef.BlinkyInvisibleTime.ToString();
		BlinkyVisibleTimeMin = ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMin.ToString();
		BlinkyVisibleTimeMax = ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMax.ToString();
		DoubleStonyAngry = ProjectReferenceClass.CustomVariablesRef.DoubleStonyAngry.ToString();
		DoubleStonyCalm = ProjectReferenceClass.CustomVariablesRef.DoubleStonyCalm.ToString();
		MultiNumberOfColors = ProjectReferenceClass.CustomVariablesRef.MultiNumberOfColors.ToString();
		// EnemyPercentList is not cleared first, so a second call appends another full set of rows
		// after the existing ones.
		for (int i = 0; i < ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Count; i++)
		{
			EnemyPercentList.Add(new List<string>());
			for (int j = 0; j < ProjectReferenceClass.CustomVariablesRef.enemyPercentList[i].Length; j++)
			{
				EnemyPercentList[i].Add(ProjectReferenceClass.CustomVariablesRef.enemyPercentList[i][j].ToString());
			}
		}
	}

	private void Update()
	{
	}

	public void CopyXMLInAPPData()
	{
	}

	public void UpdateSavedObjects(List<XMLSavedItemsManager> SaveVariableList)
	{
	}

	/// <summary>
	/// Writes the fixed defaults first and the wave table second. Only levels 1 to 5 add any wave
	/// rows.
	/// </summary>
	public void ReadCustomizationXML()
	{
		// These defaults are assigned on every call and replace whatever CustomVariables held,
		// including values set by UpdateLevelBasedVars.
		ProjectReferenceClass.CustomVariablesRef.blockLockActiveTime = 5f;
		ProjectReferenceClass.CustomVariablesRef.blockLockLoadingTime = 5f;
		ProjectReferenceClass.CustomVariablesRef.bulletSpeed = 97f;
		ProjectReferenceClass.CustomVariablesRef.madlyPoints = 10;
		ProjectReferenceClass.CustomVariablesRef.multiHits = 2;
		ProjectReferenceClass.CustomVariablesRef.multiPoints = 10;
		ProjectReferenceClass.CustomVariablesRef.returnShootSpeed = 6.25f;
		ProjectReferenceClass.CustomVariablesRef.zombieHits = 2;
		ProjectReferenceClass.CustomVariablesRef.zombiePoints = 10;
		ProjectReferenceClass.CustomVariablesRef.Zone1Points = 3;
		ProjectReferenceClass.CustomVariablesRef.Zone2Points = 2;
		ProjectReferenceClass.CustomVariablesRef.Zone3Points = 1;
		ProjectReferenceClass.CustomVariablesRef.Zone4Points = 5;
		ProjectReferenceClass.CustomVariablesRef.FlippyChangeTime = 2f;
		ProjectReferenceClass.CustomVariablesRef.FlippyNumberOfColors = 2;
		ProjectReferenceClass.CustomVariablesRef.StonyHits = 5;
		ProjectReferenceClass.CustomVariablesRef.BlinkyInvisibleTime = 2f;
		ProjectReferenceClass.CustomVariablesRef.BlinkyNumberOfColors = 2;
		ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMin = 2f;
		ProjectReferenceClass.CustomVariablesRef.BlinkyVisibleTimeMax = 4f;
		ProjectReferenceClass.CustomVariablesRef.DoubleStonyAngry = 1.5f;
		ProjectReferenceClass.CustomVariablesRef.DoubleStonyCalm = 2f;
		ProjectReferenceClass.CustomVariablesRef.MultiNumberOfColors = 2;
		// Each row is a float[24]. Indices 1 and 2 of the first row become enemyspeed and
		// timeBetweenEnemies, indices 3 to 23 are the 21 percentage slots, and index 0 is not read
		// in this method.
		try
		{
			List<XMLWaves> list = new List<XMLWaves>();
			// Rows are added in order, and their index 0 values rise through a level: for example
			// 3, 15, 30, 45, 60, 75 and 85 on level 1.
			if (ProjectReferenceClass.currentLevel == 1)
			{
				XMLWaves xMLWaves = new XMLWaves();
				// For this first row of level 1, enemyspeed becomes 0.7 and timeBetweenEnemies
				// becomes 3. Its only nonzero slot is 100 at index 3, which sums to 100.
				xMLWaves.Wave = new float[24]
				{
					3f, 0.7f, 3f, 100f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves);
				XMLWaves xMLWaves2 = new XMLWaves();
				xMLWaves2.Wave = new float[24]
				{
					15f, 1.5f, 1.8f, 0f, 100f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves2);
				XMLWaves xMLWaves3 = new XMLWaves();
				xMLWaves3.Wave = new float[24]
				{
					30f, 1.5f, 1.8f, 100f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves3);
				XMLWaves xMLWaves4 = new XMLWaves();
				xMLWaves4.Wave = new float[24]
				{
					45f, 1.5f, 1.8f, 0f, 0f, 100f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves4);
				XMLWaves xMLWaves5 = new XMLWaves();
				xMLWaves5.Wave = new float[24]
				{
					60f, 2f, 1.5f, 33f, 33f, 33f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves5);
				XMLWaves xMLWaves6 = new XMLWaves();
				xMLWaves6.Wave = new float[24]
				{
					75f, 2f, 2f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves6);
				XMLWaves xMLWaves7 = new XMLWaves();
				xMLWaves7.Wave = new float[24]
				{
					85f, 2f, 2.5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves7);
			}
			if (ProjectReferenceClass.currentLevel == 2)
			{
				XMLWaves xMLWaves8 = new XMLWaves();
				xMLWaves8.Wave = new float[24]
				{
					3f, 0.7f, 3f, 100f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves8);
				XMLWaves xMLWaves9 = new XMLWaves();
				xMLWaves9.Wave = new float[24]
				{
					15f, 1.1f, 3f, 0f, 0f, 0f, 100f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves9);
				XMLWaves xMLWaves10 = new XMLWaves();
				xMLWaves10.Wave = new float[24]
				{
					25f, 1.1f, 2.9f, 0f, 0f, 0f, 100f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves10);
				XMLWaves xMLWaves11 = new XMLWaves();
				xMLWaves11.Wave = new float[24]
				{
					40f, 1.3f, 2.8f, 0f, 0f, 0f, 100f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves11);
				XMLWaves xMLWaves12 = new XMLWaves();
				xMLWaves12.Wave = new float[24]
				{
					50f, 1.5f, 2.7f, 0f, 0f, 0f, 100f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves12);
			}
			if (ProjectReferenceClass.currentLevel == 3)
			{
				XMLWaves xMLWaves13 = new XMLWaves();
				xMLWaves13.Wave = new float[24]
				{
					0.1f, 0.7f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves13);
				XMLWaves xMLWaves14 = new XMLWaves();
				xMLWaves14.Wave = new float[24]
				{
					2f, 0.7f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves14);
			}
			if (ProjectReferenceClass.currentLevel == 4)
			{
				XMLWaves xMLWaves15 = new XMLWaves();
				xMLWaves15.Wave = new float[24]
				{
					0.1f, 0.7f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves15);
				XMLWaves xMLWaves16 = new XMLWaves();
				xMLWaves16.Wave = new float[24]
				{
					20f, 1.3f, 2f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 100f
				};
				list.Add(xMLWaves16);
				XMLWaves xMLWaves17 = new XMLWaves();
				xMLWaves17.Wave = new float[24]
				{
					50f, 1.3f, 1.7f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 100f
				};
				list.Add(xMLWaves17);
				XMLWaves xMLWaves18 = new XMLWaves();
				xMLWaves18.Wave = new float[24]
				{
					70f, 1.4f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves18);
				XMLWaves xMLWaves19 = new XMLWaves();
				xMLWaves19.Wave = new float[24]
				{
					90f, 1.5f, 2f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves19);
			}
			if (ProjectReferenceClass.currentLevel == 5)
			{
				XMLWaves xMLWaves20 = new XMLWaves();
				xMLWaves20.Wave = new float[24]
				{
					3f, 0.7f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves20);
				XMLWaves xMLWaves21 = new XMLWaves();
				xMLWaves21.Wave = new float[24]
				{
					20f, 1.3f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves21);
				XMLWaves xMLWaves22 = new XMLWaves();
				xMLWaves22.Wave = new float[24]
				{
					50f, 0.8f, 5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 100f, 0f
				};
				list.Add(xMLWaves22);
				XMLWaves xMLWaves23 = new XMLWaves();
				xMLWaves23.Wave = new float[24]
				{
					54f, 0.8f, 5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves23);
				XMLWaves xMLWaves24 = new XMLWaves();
				xMLWaves24.Wave = new float[24]
				{
					58f, 1f, 5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves24);
				XMLWaves xMLWaves25 = new XMLWaves();
				xMLWaves25.Wave = new float[24]
				{
					62f, 1.5f, 3f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves25);
				XMLWaves xMLWaves26 = new XMLWaves();
				xMLWaves26.Wave = new float[24]
				{
					66f, 2f, 2.5f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves26);
				XMLWaves xMLWaves27 = new XMLWaves();
				xMLWaves27.Wave = new float[24]
				{
					70f, 2.5f, 2f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves27);
				XMLWaves xMLWaves28 = new XMLWaves();
				xMLWaves28.Wave = new float[24]
				{
					80f, 2.8f, 1.8f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves28);
				XMLWaves xMLWaves29 = new XMLWaves();
				xMLWaves29.Wave = new float[24]
				{
					100f, 3.2f, 1.8f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
					0f, 0f, 0f, 0f
				};
				list.Add(xMLWaves29);
			}
			// The old table is cleared before the new rows go in, so it is already empty if
			// list[0] below throws.
			ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Clear();
			for (int i = 0; i < list.Count; i++)
			{
				// Stores the row arrays themselves rather than copies, so later reads through
				// CustomVariables use the same float[] objects.
				ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Add(list[i].Wave);
			}
			// When no level block matched, list is empty and list[0] throws
			// ArgumentOutOfRangeException. The catch below handles it, which leaves
			// enemyPercentList empty and enemyspeed and timeBetweenEnemies unchanged.
			ProjectReferenceClass.CustomVariablesRef.enemyspeed = list[0].Wave[1];
			ProjectReferenceClass.CustomVariablesRef.timeBetweenEnemies = list[0].Wave[2];
		}
		catch
		{
			// Only logs the exception. The defaults written before the try stay in place.
			UnityEngine.Debug.Log("Could not load " + UnityEngine.Application.persistentDataPath + "/Waves" + ProjectReferenceClass.currentLevel + ".xml");
		}
	}

	public void WriteCustomizationXML()
	{
	}

	/// <summary>
	/// Returns the negation of showError. Example: a row with 100 in one slot and zeros elsewhere
	/// sums to 100 and adds no error line.
	/// </summary>
	private bool CheckPercents()
	{
		// errorMessage is rebuilt from this header line on every call.
		errorMessage = "Please verify percents\n";
		for (int i = 0; i < ProjectReferenceClass.CustomVariablesRef.enemyPercentList.Count; i++)
		{
			float percentSum = 0f;
			// j starts at 3, so the first three entries of each row are left out of the sum.
			for (int j = 3; j < ProjectReferenceClass.CustomVariablesRef.enemyPercentList[i].Length; j++)
			{
				percentSum += ProjectReferenceClass.CustomVariablesRef.enemyPercentList[i][j];
			}
			// Uses exact float equality, so a sum that differs from 100 by any amount is reported.
			if (percentSum != 100f)
			{
				errorMessage = errorMessage + "ERROR on line " + i + " " + percentSum + "!=100\n";
				showError = true;
				UnityEngine.Debug.Log("ERROR on line " + i + " " + percentSum + "!=100");
			}
		}
		if (showError)
		{
			return false;
		}
		return true;
	}
}

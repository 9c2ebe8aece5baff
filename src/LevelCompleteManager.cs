using UnityEngine;
using System;                                                                          
using UnityEngine.UI;
/// <summary>
/// Runs the end screen each frame: find the UI, wait out the level 3 unlock notice, show the
/// score, then drain it into tokens.
/// </summary>
public class LevelCompleteManager : MonoBehaviour {

	public GameObject pointsIntoTokensParticleReference;
	
	private GameObject InfoScreenEndProtoHolderReference;
	private GameObject TokenIconReference;
	private Text LabelScoreValueReference;
	private Text LabelTokensValueReference;
	
	
	private bool showEndScreenOnce;
	private bool beginConvertPointsToToken;
	private float levelScore;
	private float old_levelScore;
	
	private float delayPointsToTokenConversion_Contor;
	private float delayPointsToTokenConversion_Value;
	
	
	private int levelTokens;
	private int totalRealLevelTokens;
	
	
	
	// Use this for initialization
	void Start () {
		
		ProjectReferenceClass.EnemyManagerRef.bossIsActive = false;
		showEndScreenOnce = false;
		beginConvertPointsToToken = false;
		
		
		levelScore = 0.0f;
		levelTokens = 0;
		
		
		delayPointsToTokenConversion_Contor = 0.0f;
		delayPointsToTokenConversion_Value = 1.0f;
		
		
	}
	
	void Update() {
		// Only the first frame looks objects up; later frames assume they were found, and a missing
		// name throws.
		if (InfoScreenEndProtoHolderReference == null) {
			InfoScreenEndProtoHolderReference = GameObject.Find ("InfoScreenEndProtoHolder");
			if (LabelScoreValueReference == null) {
				LabelScoreValueReference = GameObject.Find ("LabelScoreValue").GetComponent<Text>();
			}
			if (LabelTokensValueReference == null) {
				LabelTokensValueReference = GameObject.Find ("LabelTokensValue").GetComponent<Text>();
			}
			if (TokenIconReference == null) {
				TokenIconReference = GameObject.Find("TokenIcon");
			}
			
			if (ProjectReferenceClass.currentLevel == 3) { 
				GameObject.Find ("BlocklockUnlocked").transform.localPosition = new Vector3(0,0,0);
				ProjectReferenceClass.blockLockSkillUnlocked = true;
			}else {
				GameObject.Find ("BlocklockUnlocked").transform.localPosition = new Vector3(9999,0,0);
			}
			
		}else if (GameObject.Find ("BlocklockUnlocked").transform.localPosition == Vector3.zero){
			if (Input.GetKeyDown(KeyCode.Return)) {
				GameObject.Find ("BlocklockUnlocked").transform.localPosition = new Vector3(9999,0,0);
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1.0f,false);
			}
			
		}else if (showEndScreenOnce == false) {
			
			
			InfoScreenEndProtoHolderReference.transform.localPosition = new Vector3(0,0,0);
			// The score label must hold a plain integer or Convert throws.
			levelScore = Convert.ToInt32(GameObject.Find ("LabelScore_Number").GetComponent<Text>().text);
			old_levelScore = levelScore;
			LabelScoreValueReference.text = "SCORE: "+levelScore.ToString();
			LabelTokensValueReference.text = "X "+(0).ToString();
			showEndScreenOnce = true;
			// The shown total is whole hundreds of the score, e.g. 1250 points gives 12 tokens.
			totalRealLevelTokens = Convert.ToInt32(Math.Floor(levelScore / 100.0f));
			
		}else if (beginConvertPointsToToken == false) {
			BeginConvertPointsToToken();
		}else {
			
			if (Input.GetKeyDown(KeyCode.Return)) {
				GameObject.Find ("ScriptsHolder").GetComponent<WorldMapStartLevel>().ReturnToWorldMap();
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Click",1.0f,false);
				ProjectReferenceClass.SoundManagerRef.StopSoundsWithFade();
				InfoScreenEndProtoHolderReference.transform.localPosition = new Vector3(9999,0,0);
				Destroy(gameObject,0.5f);
			}
			// The token icon is moved off-screen while a particle flies and put back once none is
			// left.
			if (TokenIconReference.transform.localPosition.x != 0.0f && GameObject.Find ("ParticlePointIntoToken") == null) {
				TokenIconReference.transform.localPosition = new Vector3(0,TokenIconReference.transform.localPosition.y,0);
			}
			// Overwrites the one-by-one count with the computed total once counting is done.
			LabelTokensValueReference.text = "X "+totalRealLevelTokens.ToString();
		}
		
	}
	
	//method to convert the level score in tokens and to count the tokens one by one
	void BeginConvertPointsToToken() {
		
		// Waits one second before draining starts.
		delayPointsToTokenConversion_Contor += Time.deltaTime;
		if (delayPointsToTokenConversion_Contor > delayPointsToTokenConversion_Value) {
			//ACTIVEM EL TIMER NOMES PER DISMINUIR EL VALOR D ELS POINTS
			if (LabelScoreValueReference != null) {
				if (levelScore > 0.0f) {
					//disminuim el nombre de points
					LabelScoreValueReference.text = "SCORE: "+levelScore.ToString("F0");
					// Drains 300 points per second, clamped at zero.
					levelScore -= (Time.deltaTime * 300.0f);
					if (levelScore < 0.0f) {
						levelScore = 0.0f;
					}
				}else {
	
					levelScore = 0.0f;
					LabelScoreValueReference.text = "SCORE: "+levelScore.ToString();
					old_levelScore = 0.0f;
					beginConvertPointsToToken = true;
				}
				//si la diferencia entre els dos punts es de 100 llavors creem una particula i la enviem cap al token------------
				//instanciem la particula en el escenari i movem particula cap al token--------------
					if (old_levelScore - levelScore >= 100.0f) {
						old_levelScore = levelScore;
	
						ProjectReferenceClass.SoundManagerRef.AddFxSound("Count_down_point_into_token",1.0f,false);
						GameObject tokenParticle = Instantiate(pointsIntoTokensParticleReference);
						tokenParticle.name = "ParticlePointIntoToken";
						tokenParticle.transform.parent = InfoScreenEndProtoHolderReference.transform;
						tokenParticle.transform.localPosition = new Vector3(0,-44,-31.56311f);
						levelTokens += 1;
						TokenIconReference.transform.localPosition = new Vector3(9999,TokenIconReference.transform.localPosition.y,0);
						LabelTokensValueReference.text = "X "+levelTokens.ToString();
					}
			}
		}
	}
}

/*
 * Drives the block-lock skill through a cycle: a cooldown fills, the skill becomes ready, the
 * player triggers it through inputManagerRef.blockLock, and it stays active for
 * blockLockActiveTime before the cooldown starts again. Update runs the whole cycle each frame and
 * also draws the icon's fill and glow. CustomConstructor must run before the first Update, because
 * blockLockTime is only allocated there. UI references are looked up lazily by name, and level 3
 * hides the icon and skips the cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockLockManager : MonoBehaviour 
{
	public bool blockLockStarted;
	public bool blockLockCanBeTriggerd;
	private float currentTime;
	internal float activationTime;
	private Image BlockLock_DisabledSkillReference;

	/// <summary>
	/// Cooldown seconds per upgrade level, indexed by currentBlockLockUpgrade, so that value must
	/// stay within 0 to 3.
	/// </summary>
	private float[] blockLockTime;
	private string currentLevelBGSoundName;
	private bool thisFlasedIconDone;
	private Image  Contor_blocklockReference;
	private NGUISkillReadyGlow NGUISkillReadyGlowReference;
	
	void Start ()
	{

	}

	public void CustomConstructor()
	{
		activationTime = 0.0f;
		blockLockCanBeTriggerd = false;
		blockLockStarted = false;
		blockLockTime = new float[4];
		blockLockTime[0] = 60.0f;
		blockLockTime[1] = 50.0f;
		blockLockTime[2] = 40.0f;
		blockLockTime[3] = 30.0f;
		currentLevelBGSoundName = null;
	}


	void Update ()
	{
		if(NGUISkillReadyGlowReference == null)
		{
		NGUISkillReadyGlowReference = GameObject.Find("BlockLockIcon").GetComponent<NGUISkillReadyGlow>();
		}
		if(Contor_blocklockReference == null)
		{
			Contor_blocklockReference = GameObject.Find("BlockLockIconFill").GetComponent<Image>();	
		}
		if(BlockLock_DisabledSkillReference == null)
		{
		BlockLock_DisabledSkillReference = GameObject.Find("BlockLockIcon").transform.FindChild("BlankButton").GetComponent<Image>();
		}
		if(ProjectReferenceClass.currentLevel == 3)
		{
			NGUISkillReadyGlowReference.gameObject.SetActive(false);
			return;
		} else {
			NGUISkillReadyGlowReference.gameObject.SetActive(true);
		}
		if(ProjectReferenceClass.blockLockSkillUnlocked && ProjectReferenceClass.currentLevel != 3)
		{
			BlockLock_DisabledSkillReference.enabled = false;
			if(!blockLockCanBeTriggerd)
			{
				// The cooldown only counts while no boss is active and the game is not paused. The
				// input flag is cleared every cooldown frame, so a press made during the cooldown
				// is dropped.
				if(blockLockTime[ProjectReferenceClass.CustomVariablesRef.currentBlockLockUpgrade] > activationTime)
				{
					if(!ProjectReferenceClass.EnemyManagerRef.bossIsActive && Time.timeScale>0.0f)
					{
						activationTime += Time.deltaTime;
					}
					ProjectReferenceClass.inputManagerRef.blockLock = false;
					NGUISkillReadyGlowReference.thisMustGlow = false;
					thisFlasedIconDone = false;
				} else {
					// When activationTime reaches the cooldown it is reset to 0, which the fill
					// code below reads as a full icon.
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Cool_down_finished",1f,false);
					blockLockCanBeTriggerd = true;
					activationTime = 0.0f;
				}
			}
			float visualActivationTime = activationTime;
			if(blockLockCanBeTriggerd)
			{
				if(GameObject.Find("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource != null && 
				   GameObject.Find("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip != null && currentLevelBGSoundName == null)
				{
					// The level's background loop name is captured once, before it is swapped for
					// the heartbeat, so it can be restored when the freeze ends.
					currentLevelBGSoundName = GameObject.Find("ScriptsHolder").GetComponent<SoundManager>().loopAudioSource.clip.name;
				}
				if(!thisFlasedIconDone)
				{
					Contor_blocklockReference.GetComponent<NGUIMakeBiggerInTime>().thisMustBeBigger = true;
					NGUISkillReadyGlowReference.thisMustGlow = true;
					thisFlasedIconDone = true;
				}
				//Logic for Block Lock execution
				if(blockLockStarted)
				{
					if(Time.timeScale>0.0f)
					{
						currentTime += Time.deltaTime;	
					}
					if(currentTime > ProjectReferenceClass.CustomVariablesRef.blockLockActiveTime)
					{
						blockLockStarted = false;
						blockLockCanBeTriggerd = false;
						
						Debug.Log("currentLevelBGSoundName  -> " + currentLevelBGSoundName);
						ProjectReferenceClass.SoundManagerRef.AddLoopSound(currentLevelBGSoundName,true,1f,true);
					}
					NGUISkillReadyGlowReference.thisMustGlow = false;
				} else if(ProjectReferenceClass.inputManagerRef.blockLock)
				{
					// On trigger, the background is muted and replaced by the heartbeat loop;
					// blockLockStarted then runs the timer above on later frames.
					ProjectReferenceClass.SoundManagerRef.loopAudioSource.volume = 0.0f;
					ProjectReferenceClass.SoundManagerRef.AddLoopSound("Heartbeat",true,1f,true);
					ProjectReferenceClass.SoundManagerRef.AddFxSound("Flash",1f,false);
					Instantiate(Resources.Load("Block_Lock_Flash"));
					ProjectReferenceClass.inputManagerRef.blockLock = false;
					blockLockStarted = true;
					currentTime = 0.0f;
				}
			}
			// The icon reads empty while the freeze runs, full when ready, and in between the
			// share of the upgrade's cooldown that has passed.
			if(blockLockStarted)
			{
				visualActivationTime = 0.0f;
			} else if(activationTime == 0.0f){
				visualActivationTime = blockLockTime[ProjectReferenceClass.CustomVariablesRef.currentBlockLockUpgrade];
			}
			// Example: at upgrade 1 (50 s) with 20 s elapsed, the fill is 20/50 = 0.4.
			Contor_blocklockReference.fillAmount = visualActivationTime/blockLockTime[ProjectReferenceClass.CustomVariablesRef.currentBlockLockUpgrade];
		} else {
			BlockLock_DisabledSkillReference.enabled = true;
		}
	}
}

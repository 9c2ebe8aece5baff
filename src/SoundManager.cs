/*
 * Plays background loops and sound effects through two AudioSources, creating them on "Main
 * Camera" when missing, and also handles a list of other sources. Callers ask for sounds by
 * Resources name. Update then runs a small set of flags: it fades sources out by 0.1 volume per
 * frame and fades the loop in by 0.05 per frame. It starts a queued loop once a fade-out
 * completes, and on other frames it reapplies the static volume multipliers. MuteAllSounds and
 * ResumeAllSounds work as a pair through stopAllSounds, which freezes that volume sync while set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {

	//variáveis locais
	public static float managerFxVolume; 
	/// <summary>
	/// These are 0-or-1 multipliers: managerSoundVolume scales the loop source, and managerFxVolume
	/// scales the effect source and the other sources. Start resets both to 1.
	/// </summary>
	public static float managerSoundVolume;

	public AudioSource loopAudioSource;
	public AudioSource fxAudioSource;

	/// <summary>
	/// Sources added from outside; they are faded, paused, stopped and volume-synced along with the
	/// effect source.
	/// </summary>
	public List<AudioSource> otherAudiosources = new List<AudioSource>();

	internal bool fadeOutLoop;

	float fadeTime;
	bool fadeIn;
	Object loopSound;
	float maxVolume;
	float maxVolume_FXSource;
	bool fadeOutComplete;
	bool startNewLoop;
	bool stopAllSounds;
	bool fadeOutFx;

	/// <summary>
	/// StopSoundsWithFade clears this and a finished fade-out sets it again; while it is false, the
	/// named AddFxSound overload plays nothing.
	/// </summary>
	bool canStartSound;
	void Start () {

		canStartSound = true;
		fadeTime = 0;
		managerFxVolume = 1;
		managerSoundVolume = 1;

	}
	
	// Update is called once per frame
	void Update () {

		if(fadeOutLoop){
			FadeOutSound(loopAudioSource);
		}

		if(fadeOutFx){
			FadeOutSound(fxAudioSource);

			for(int i = 0; i < otherAudiosources.Count; i ++){
				FadeOutSound(otherAudiosources[i]);
			}
		}
		
		if(fadeIn){
			FadeInSound(loopAudioSource);
		}
		
		// A loop queued by AddLoopSound starts only after the old one has faded out, and it then
		// fades in.
		if(fadeOutComplete && startNewLoop){
			fadeOutComplete 	= false;
			startNewLoop 		= false;
			fadeIn 				= true;
			StartLoopSound();
		}

		// On idle frames the stored maxima times the multipliers are applied again, so toggles
		// take effect at once; this is skipped during fades and mute so it does not undo them.
		if(!fadeIn && !fadeOutLoop && !stopAllSounds && !fadeOutFx){

			if(fxAudioSource){
				fxAudioSource.volume = maxVolume_FXSource * managerFxVolume;
			}

			if(loopAudioSource){
				loopAudioSource.volume = maxVolume * managerSoundVolume;	
			}

			for(int i = 0; i < otherAudiosources.Count; i++){
				if(otherAudiosources[i] != null && otherAudiosources[i].clip != null){
				// Sources playing these clips keep their own volume.
				if(otherAudiosources[i].clip.name != "hover" && otherAudiosources[i].clip.name != "shipescape" && otherAudiosources[i].clip.name != "ship" && otherAudiosources[i].clip.name != "drill" ){
					otherAudiosources[i].volume = managerFxVolume;
				}
				}
			}
		}
	}


	/// <summary>
	/// Loads every AudioClip under Resources/Sounds/sounds_&lt;lvlName&gt;, and returns null only
	/// if the load throws.
	/// </summary>
	public Object[] LoadCurrentLevelSounds(string lvlName){
		
		Object[] _objs = null; 
		try{
			Debug.Log ("path: Sounds/sounds_"+lvlName);
			_objs = Resources.LoadAll("Sounds/sounds_"+lvlName, typeof(AudioClip));
			Debug.Log (_objs.Length + " sounds loaded");
		}catch{
			Debug.Log("Error Loading sounds for"+lvlName);
		}
		
		return _objs;
	}

	/// <summary>
	/// The path is "folder/name", or the bare name when the folder is empty; Resources.Load gives
	/// null for a missing clip.
	/// </summary>
	public Object LoadSoundByName(string soundName, string folderName = "Sounds"){

		Object sound = null;
		if(folderName == string.Empty){
			
			try{
				sound = Resources.Load(soundName,typeof(AudioClip));
			}catch{
				Debug.Log("Error loading " + soundName);
			}
			
		}else{
			try{
				sound = Resources.Load(folderName +"/"+ soundName,typeof(AudioClip));
			}
			catch{
				Debug.Log("Error loading texture " + soundName + " in folder " + folderName);
			}
		}
		return sound;
	}

	/// <summary>
	/// With _fadeIn false, the clip starts at once, in place of any loop playing. Otherwise a loop
	/// already playing fades out first and the new loop fades in afterwards.
	/// </summary>
	public void AddLoopSound(string _soundName, bool _fadeIn = true, float _maxVolume = 1, bool loop = true){
		
		Object sound = LoadSoundByName(_soundName);
		fadeIn = _fadeIn;
		try{
			loopSound = sound;
			maxVolume = _maxVolume;

			if(loopAudioSource == null){
				loopAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
			}

			// Only this path and the silent-start path below use the loop argument; a loop started
			// after a fade-out always loops.
			if(!_fadeIn)
			{
				StartLoopSound(loop);
			}
			else if(loopAudioSource.isPlaying){
				
				fadeOutLoop = true;
				fadeOutComplete = false;
				startNewLoop = true;			
				
			} else {
				loopAudioSource.volume 	= 0;
				
				if(_fadeIn){
					fadeIn = true;
				}
				StartLoopSound(loop);
				
			}
		}catch{
			Debug.Log("something is wrong with " + sound.name);
		}
	}


	public void AddFxSound(string soundName, float _maxVolume = 1, bool loop = false){

		Object sound = LoadSoundByName(soundName);
		maxVolume_FXSource = _maxVolume;

		try{

			// maxVolume_FXSource is stored even when the sound is skipped, and Update's idle sync
			// uses it.
			if(canStartSound){
				if(fxAudioSource == null){
					fxAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
				}
				if(!stopAllSounds){
					fxAudioSource.volume = maxVolume_FXSource * managerFxVolume;
				}

				if(!loop){
					fxAudioSource.PlayOneShot((AudioClip)sound, 1);
				}
				else{
					fxAudioSource.clip = (AudioClip)sound;
					fxAudioSource.loop = true;
					fxAudioSource.playOnAwake = true;
					fxAudioSource.Play();
					fxAudioSource.volume = maxVolume_FXSource * managerFxVolume;
				}
			}

		}catch{
			Debug.Log("something is wrong with " + sound.name);
		}
	}

	/// <summary>
	/// Ignores canStartSound and swallows any exception. It leaves maxVolume_FXSource as it is, so
	/// the next idle frame restores the volume last set by the named overload.
	/// </summary>
	public void AddFxSound(AudioClip _sound, float _maxVolume = 1){

		try{
			if(!fxAudioSource){
				fxAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
			}
			if(!stopAllSounds){
				fxAudioSource.volume = _maxVolume * managerFxVolume;
				Debug.Log(4);
			}
			fxAudioSource.PlayOneShot(_sound, 1);
		}
		catch{
		}

	}


	void StartLoopSound(bool loop = true){

		if(loopSound != null){
			loopAudioSource.clip 			= (AudioClip)loopSound;
			loopAudioSource.loop 			= loop;
			loopAudioSource.playOnAwake 	= true;
			loopAudioSource.Play();
	
		}
	}

	public void StopSoundsWithFade(){
		canStartSound = false;
		if(loopAudioSource != null){
			fadeOutLoop = true;
		}
		if(fxAudioSource != null){
			fadeOutFx = true;
		}
	}

	/// <summary>
	/// Pauses rather than stops, so ResumeAllSounds can continue playback; both main sources must
	/// already exist.
	/// </summary>
	public void MuteAllSounds(){

		stopAllSounds = true;

		loopAudioSource.volume = 0;
		if(loopAudioSource.isPlaying){
			loopAudioSource.Pause();
		}
		fxAudioSource.volume = 0;
		if(fxAudioSource.isPlaying){
			fxAudioSource.Pause();
		}

		for(int i = 0; i < otherAudiosources.Count; i ++){
			if(otherAudiosources[i] != null){
				otherAudiosources[i].Pause();
			}
		}
	}

	/// <summary>
	/// Clears the list as well, so these sources are no longer managed afterwards.
	/// </summary>
	public void StopAllSounds(){
		loopAudioSource.volume = 0;
		if(loopAudioSource.isPlaying){
			loopAudioSource.Stop();
			loopAudioSource.clip = null;
		}
		fxAudioSource.volume = 0;
		if(fxAudioSource.isPlaying){
			fxAudioSource.Stop();
		}
		
		for(int i = 0; i < otherAudiosources.Count; i ++){
			if(otherAudiosources[i] != null){
				otherAudiosources[i].Stop();
				otherAudiosources[i].clip = null;
			}
		}
		
		otherAudiosources.Clear();


	}

	//stops all sound, even the ones created in other scripts when switching scenes
	public void DestroyAllSounds(){
		loopAudioSource.volume = 0;
		if(loopAudioSource.isPlaying){
			loopAudioSource.clip = null;
		}
		fxAudioSource.volume = 0;
		if(fxAudioSource.isPlaying){
			fxAudioSource.clip = null;
		}
		
		for(int i = 0; i < otherAudiosources.Count; i ++){
			if(otherAudiosources[i] != null){
				otherAudiosources[i].clip = null;
			}
		}
		
		otherAudiosources.Clear();

		// Stops every AudioSource in the scene, including ones this manager never tracked.
		AudioSource[] allSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource source in allSources) {
			source.Stop();
		}

		fadeOutFx = false;

	}

	/// <summary>
	/// Acts only after MuteAllSounds. It sets the plain multipliers as volumes, and the next idle
	/// frame rescales them by the stored maxima.
	/// </summary>
	public void ResumeAllSounds(){
		if(stopAllSounds){
			stopAllSounds = false;
			loopAudioSource.volume = managerSoundVolume;
			loopAudioSource.Play();
			fxAudioSource.volume = managerFxVolume;
			fxAudioSource.Play();
			
			for(int i = 0; i < otherAudiosources.Count; i ++){
				if(otherAudiosources[i] != null){
					otherAudiosources[i].Play();
				}
			}
		}
	}

	void FadeOutSound(AudioSource targetAudioSource){

		fadeTime+= Time.deltaTime;

		if(targetAudioSource != null){

			// Drops 0.1 per call whatever the frame time, so a source at full volume fades out in
			// about ten frames.
			if(targetAudioSource.volume > .1){
				targetAudioSource.volume-= .1f;
			}else{
				canStartSound = true;
				targetAudioSource.volume  = 0;
				fadeOutComplete = true;
				fadeTime = 0;
				targetAudioSource.Stop();
				targetAudioSource.clip = null;
				// When a non-loop source finishes, fadeOutFx is cleared, which ends the fade for
				// the other sources from the next frame on.
				if(targetAudioSource == loopAudioSource) 
				{
					fadeOutLoop = false;	
				}else
				{
					fadeOutFx = false;
				}
			}
		}
	}

	void FadeInSound(AudioSource targetAudioSource){

		float managerVolume;
		if(targetAudioSource == loopAudioSource) 
		{
			managerVolume = managerSoundVolume;
		}
		else
		{
			managerVolume = managerFxVolume;
		}

		if(!stopAllSounds){

			fadeTime+= Time.deltaTime;

			// Rises 0.05 per frame: with maxVolume at 1 and the multiplier at 1, it takes about
			// twenty frames from silence.
			if(targetAudioSource.volume < maxVolume * managerVolume){
				targetAudioSource.volume+= .05f;
			}else{
				fadeIn 		= false;
				fadeTime 	= 0;
			}
		}else{
			fadeIn = false;
		}
	}

	public void stopFxSounds(){

		if(fxAudioSource != null)
		{	
			fxAudioSource.Stop();
		}
	}
}

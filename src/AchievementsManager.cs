/*
 * Tracks twelve achievement flags and announces each one once, with a "Medal" sound, the first
 * frame its flag turns true. ReadAchievements rebuilds the flags: it clears them all and, on
 * iPhone, copies the completed state of matching entries from gcSingleton. It then marks whatever
 * it loaded as already announced, so Update announces only flags that turn true afterwards. On
 * iPhone each announcement also writes a readable name into the static achievementAwarded, one
 * string shared by all instances.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour 
{
	//Welcome noob
	public bool Welcome_noob; 
	//Event time
	public bool Event_time; 
	//Welcome to the jungle
	public bool Welcome_to_the_jungle; 
	//Big boss
	public bool Big_boss; 
	//Hero of the day
	public bool Hero_of_the_day; 
	//The eye of the witch
	public bool The_eye_of_the_witch; 
	//Power up
	public bool Power_up; 
	//Fan of the Fan
	public bool Fan_of_the_Fan; 
	//Its getting hot
	public bool Its_getting_hot; 
	//Heaven can wait
	public bool Heaven_can_wait; 
	//Plan 9 from outer space
	public bool Plan_9_from_outer_space; 
	//Sweeeeet
	public bool Sweeeeet; 
	/// <summary>
	/// One private partner per public flag; Update compares each pair, so an achievement is
	/// announced only while its flag is true and its partner is still false.
	/// </summary>
	private bool alreadyAwearded_Welcome_noob; 
	private bool alreadyAwearded_Event_time; 
	private bool alreadyAwearded_Welcome_to_the_jungle; 
	private bool alreadyAwearded_Big_boss; 
	private bool alreadyAwearded_Hero_of_the_day; 
	private bool alreadyAwearded_The_eye_of_the_witch; 
	private bool alreadyAwearded_Power_up; 
	private bool alreadyAwearded_Fan_of_the_Fan; 
	private bool alreadyAwearded_Its_getting_hot; 
	private bool alreadyAwearded_Heaven_can_wait; 
	private bool alreadyAwearded_Plan_9_from_outer_space; 
	private bool alreadyAwearded_Sweeeeet; 
	//achievement awarded
	public static string achievementAwarded;

	// Use this for initialization
	void Start () 
	{
		// Starts each run with no pending name; Update later overwrites it and never clears it.
		achievementAwarded=null;
	}

	public void ReadAchievements()
	{
		//default achievements false
		Welcome_noob=false;
		Event_time=false;
		Welcome_to_the_jungle=false;
		Big_boss=false;
		Hero_of_the_day=false;
		The_eye_of_the_witch=false;
		Power_up=false;
		Fan_of_the_Fan=false;
		Its_getting_hot=false;
		Heaven_can_wait=false;
		Plan_9_from_outer_space=false;
		Sweeeeet=false;
		//ready saved achievements
		if (ProjectReferenceClass.GameManagerReference.isIphone) {
			// If the platform list is still null, every flag keeps the false set above.
			if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements != null) {
				for (int i=0; i<ProjectReferenceClass.GameManagerReference.gcSingleton.achievements.Length; i++) {
					// Each entry is checked against all twelve ids with an exact, case-sensitive
					// string compare. An id that matches none is ignored, and if an id appears
					// twice the later entry wins.
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Welcome_noob") {
						Welcome_noob = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Event_time") {
						Event_time = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Welcome_to_the_jungle") {
						Welcome_to_the_jungle = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Big_boss") {
						Big_boss = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Hero_of_the_day") {
						Hero_of_the_day = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "The_eye_of_the_witch") {
						The_eye_of_the_witch = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Power_up") {
						Power_up = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Fan_of_the_Fan") {
						Fan_of_the_Fan = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Its_getting_hot") {
						Its_getting_hot = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Heaven_can_wait") {
						Heaven_can_wait = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Plan_9_from_outer_space") {
						Plan_9_from_outer_space = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
					if (ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].id == "Sweeeeet") {
						Sweeeeet = ProjectReferenceClass.GameManagerReference.gcSingleton.achievements [i].completed;
					}
				}
			}
		}
		// Copying the loaded state here means a flag that was true on load is already announced,
		// so no medal plays for it at start. Off iPhone both sides are false, so any flag set
		// later is announced. Calling this again clears flags set during play and re-arms their
		// announcements.
		alreadyAwearded_Welcome_noob = Welcome_noob; 
		alreadyAwearded_Event_time = Event_time; 
		alreadyAwearded_Welcome_to_the_jungle = Welcome_to_the_jungle; 
		alreadyAwearded_Big_boss = Big_boss; 
		alreadyAwearded_Hero_of_the_day = Hero_of_the_day; 
		alreadyAwearded_The_eye_of_the_witch = The_eye_of_the_witch; 
		alreadyAwearded_Power_up = Power_up; 
		alreadyAwearded_Fan_of_the_Fan = Fan_of_the_Fan; 
		alreadyAwearded_Its_getting_hot = Its_getting_hot; 
		alreadyAwearded_Heaven_can_wait = Heaven_can_wait; 
		alreadyAwearded_Plan_9_from_outer_space = Plan_9_from_outer_space; 
		alreadyAwearded_Sweeeeet = Sweeeeet; 
	}
	// Update is called once per frame
	public void Update () 
	{
		// The same block repeats for every flag: play the sound, set the partner so it never
		// repeats, and on iPhone publish the name. Nothing here sets a flag back to false.
		if(Welcome_noob && !alreadyAwearded_Welcome_noob)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Welcome_noob = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				// The published name is the id with spaces in place of underscores, for example
				// "Welcome_noob" becomes "Welcome noob". Off iPhone the sound still plays but the
				// name is left as it was.
				achievementAwarded="Welcome noob";	
			}
		}
		if(Event_time && !alreadyAwearded_Event_time)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Event_time = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Event time";	
			}
		}
		if(Welcome_to_the_jungle && !alreadyAwearded_Welcome_to_the_jungle)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Welcome_to_the_jungle = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Welcome to the jungle";	
			}
		}
		if(Big_boss && !alreadyAwearded_Big_boss)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Big_boss = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Big boss";	
			}
		}
		if(Hero_of_the_day && !alreadyAwearded_Hero_of_the_day)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Hero_of_the_day = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Hero of the day";	
			}
		}
		if(The_eye_of_the_witch && !alreadyAwearded_The_eye_of_the_witch)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_The_eye_of_the_witch = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="The eye of the witch";	
			}
		}
		if(Power_up && !alreadyAwearded_Power_up)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Power_up = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Power up";	
			}
		}
		if(Fan_of_the_Fan && !alreadyAwearded_Fan_of_the_Fan)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Fan_of_the_Fan = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Fan of the Fan";	
			}
		}
		if(Its_getting_hot && !alreadyAwearded_Its_getting_hot)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Its_getting_hot = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Its getting hot";	
			}
		}
		if(Heaven_can_wait && !alreadyAwearded_Heaven_can_wait)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Heaven_can_wait = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Heaven can wait";	
			}
		}
		if(Plan_9_from_outer_space && !alreadyAwearded_Plan_9_from_outer_space)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Plan_9_from_outer_space = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Plan 9 from outer space";	
			}
		}
		// This is the last check in the frame. If several flags turn true in the same frame, each
		// plays a sound, but the last name assigned wins. For example, if Big_boss and Sweeeeet
		// fire together, the result is "Sweeeeet".
		if(Sweeeeet && !alreadyAwearded_Sweeeeet)
		{
			//sound
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Medal",1,false);
			//played already
			alreadyAwearded_Sweeeeet = true;
			//achievement awarded
			if (ProjectReferenceClass.GameManagerReference.isIphone) {
				achievementAwarded="Sweeeeet";	
			}
		}
	}

	internal void UpdateAchievements ()
	{
	}
}

/*
 * Runs spawn events that place enemy prefabs at the enemy manager's slots. ShowEvent raises a flag
 * and records how many spawns remain. Each FixedUpdate, while there is no game over, menu or
 * active super weapon, each raised flag's method refreshes the free-slot table, spawns on the free
 * slots it uses and decrements the count. When the count drops below zero, the method clears its
 * own flag and the shared eventInProgress and eventIsPending flags. Several flags can be raised at
 * once, and they all share one count.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
	bool showLineMadly;
	int line1ToShow;
	int line2ToShow;
	
	int enemyNumber;
	int enemyType;
	
	bool show2LineMadly;
	
	bool showLineZombie;
	bool show2LineZombie;
	
	bool showFullZombie;
	bool showFullMadly;
	
	
	/// <summary>
	/// These are prefab names under Resources/Enemies. The event methods only index the first four,
	/// picking Madly entries with Random.Range(0,2) and including the Zombie entries with
	/// Random.Range(0,4).
	/// </summary>
	string[] enemyTypes = new string[13] {"Madly_Red",
											 "Madly_Blue",
											 "Zombie_Blue",
											 "Zombie_Red",
											 "Zombie_Purple",
											 "Madly_Purple",
											 "Square",
											 "Line",
											 "Roof",
											 "Blinky",
											 "Stony",
											 "DoubleStony",
										     "Flippy"};

	void Start ()
	{
		
	}
	
	/// <summary>
	/// Clears every event flag so no event keeps spawning; enemyNumber and the chosen lines are
	/// left as they are.
	/// </summary>
	public void ResetVars()
	{
		show2LineMadly=false;
		show2LineZombie=false;
		
		showLineMadly=false;
		showLineZombie=false;
		
		showFullMadly=false;
		showFullZombie=false;
	}
	
	void FixedUpdate()
	{
			// Spawning pauses while the game is over, the menu is shown or the super weapon is
			// active, and no raised flag is lost in the meantime.
			if(!ProjectReferenceClass.gameOver && !ProjectReferenceClass.showMenu && !ProjectReferenceClass.playerManagerRef.superWeaponActive)
			{	
					if(showLineMadly)
					{
						ShowLineMadlyEvent();
					}	
					
					if(showLineZombie)
					{
						ShowLineZombieEvent();
					}
					
					if(show2LineMadly)
					{
						Show2LineMadlyEvent();
					}
					if(show2LineZombie)
					{
						Show2LineZombieEvent();
					}
					if(showFullZombie)
					{
						ShowFullZombieEvent();
					}
					if(showFullMadly)
					{
						ShowFullMadlyEvent();
					}
			}
	}
	
	public void ShowEvent(string eventType,int _enemyNumber)
	{
		
		// Requests made during game over or while the menu is shown are dropped. An unmatched
		// eventType raises no flag but still overwrites enemyNumber.
		if(!ProjectReferenceClass.gameOver && !ProjectReferenceClass.showMenu)
		{
			if(eventType=="FullMadly")
			{
				
				showFullMadly=true;			
			}
			
			if(eventType=="FullZombie")
			{
				showFullZombie=true;			
			}
			
			if(eventType=="LineMadly")
			{
				showLineMadly=true;
				// Random.Range with integers excludes the upper bound, so the chosen line is 0 to
				// 5.
				line1ToShow=Random.Range(0,6);
			}	
			
			if(eventType=="LineZombie")
			{
				showLineZombie=true;
				line1ToShow=Random.Range(0,6);
			}
			
			if(eventType=="2LineMadly")
			{
				show2LineMadly=true;
				
				line1ToShow=Random.Range(0,6);
				line2ToShow=Random.Range(0,6);
			
				// Rerolls until the second line differs from the first; with six values, each roll
				// has a five-in-six chance of ending the loop.
				while(line2ToShow==line1ToShow)
				{
					line2ToShow=Random.Range(0, 6);
				}
				
			}	
			
			if(eventType=="2LineZombie")
			{
				show2LineZombie=true;
				
				 line1ToShow=Random.Range(0,6);
				 line2ToShow=Random.Range(0,6);
			
				while(line2ToShow==line1ToShow)
				{
					line2ToShow=Random.Range(0, 6);
				}
				
			}
			
			enemyNumber=_enemyNumber;

		}
	}
	
	void ShowFullZombieEvent()
	{
		
			// An enemyspeed of -1 marks an unset speed, so the first spawn of the event gives it a
			// default, here 1.
			if(ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1) ProjectReferenceClass.CustomVariablesRef.enemyspeed=1f;	
		
			CheckForAvailablePositions();
			
			for(int i=0;i<6;i++)
			{
					// freePositions holds 0 for a free slot and 1 for a taken one, as just filled
					// by CheckForAvailablePositions.
					if(ProjectReferenceClass.EnemyManagerRef.freePositions[i]!=1)
					{
						enemyType=Random.Range(0, 4);
		
						// Index 2 is rerolled, so full zombie waves use only Madly_Red, Madly_Blue
						// and Zombie_Red.
						while(enemyType==2)
						{
							enemyType=Random.Range(0, 4);
						}
						
						GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
						enemy.transform.position=ProjectReferenceClass.EnemyManagerRef.positions[i].position;
						
						enemy.GetComponent<Renderer>().material.renderQueue=100;
						
						ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);
						
						// Only a spawn in slot 0 consumes the count. With _enemyNumber 2, slot 0
						// must receive three spawns (2, 1, 0, then -1) before the event ends,
						// while the other free slots keep filling every step.
						if(i==0)
						{ 
							enemyNumber--;
							if(enemyNumber<0)
							{
								
								ProjectReferenceClass.eventInProgress=false;
								ProjectReferenceClass.eventIsPending=false;
								showFullZombie=false;
							}
						}
					}
			}
	}
	
	void ShowFullMadlyEvent()
	{
		// Level 29 is skipped here and is given 0.8 after the slot check instead of the usual 1.
		if(ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1 && ProjectReferenceClass.currentLevel!=29) ProjectReferenceClass.CustomVariablesRef.enemyspeed=1f;
		
		CheckForAvailablePositions();
		
		if(ProjectReferenceClass.currentLevel==29 && ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1) ProjectReferenceClass.CustomVariablesRef.enemyspeed=0.8f;
		
		// This wave covers eight slots, where the zombie wave covers six.
		for(int i=0;i<8;i++)
		{
				if(ProjectReferenceClass.EnemyManagerRef.freePositions[i]!=1)
				{
					enemyType=Random.Range(0, 2);
					
					GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
					enemy.transform.position=ProjectReferenceClass.EnemyManagerRef.positions[i].position;
										
					ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);

					if(i==0)
					{ 
						enemyNumber--;
						if(enemyNumber<0)
						{
							
							ProjectReferenceClass.eventInProgress=false;
							ProjectReferenceClass.eventIsPending=false;
							showFullMadly=false;
						}
					}
						
				}
		}
		
	}
	
	
	void ShowLineMadlyEvent()
	{
		
		if(ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1) ProjectReferenceClass.CustomVariablesRef.enemyspeed=1f;
		
		CheckForAvailablePositions();
			
		
		
		
		// One enemy spawns midway between slots 3 and 4, and only when both are free; line1ToShow
		// is not used here.
		if(ProjectReferenceClass.EnemyManagerRef.freePositions[4]!=1 && ProjectReferenceClass.EnemyManagerRef.freePositions[3]!=1)
		{
			enemyType=Random.Range(0,2);
			
			GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
			enemy.transform.position=(ProjectReferenceClass.EnemyManagerRef.positions[4].position+ProjectReferenceClass.EnemyManagerRef.positions[3].position)/2;
		
			ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);

			enemyNumber--;
			if(enemyNumber<0)
			{
				
				ProjectReferenceClass.eventInProgress=false;
				ProjectReferenceClass.eventIsPending=false;
				showLineMadly=false;
			}
			
			
			
		}
		
		
	
	}
	
	void ShowLineZombieEvent()
	{
		if(ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1) ProjectReferenceClass.CustomVariablesRef.enemyspeed=2f;
		
		CheckForAvailablePositions();
				
		// The line picked in ShowEvent is used as the slot. If that slot is taken, nothing spawns
		// and the count is kept for the next step.
		if(ProjectReferenceClass.EnemyManagerRef.freePositions[line1ToShow]!=1)
		{
	
			enemyType=Random.Range(0,4);
			
			
			GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
			enemy.transform.position=ProjectReferenceClass.EnemyManagerRef.positions[line1ToShow].position;
			
			enemy.GetComponent<Renderer>().material.renderQueue=100;
			
			ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);
			
			
			enemyNumber--;
			if(enemyNumber<0)
			{
				
				ProjectReferenceClass.eventInProgress=false;
				ProjectReferenceClass.eventIsPending=false;
				showLineZombie=false;
			}
		}
		
		
		
	}
	
	
	void Show2LineMadlyEvent()
	{
		if(ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1) ProjectReferenceClass.CustomVariablesRef.enemyspeed=2f;

		CheckForAvailablePositions();
						
		
		// There are two spawn points, one midway between slots 3 and 4 and one between slots 1 and
		// 2, each gated only by its lower slot. Each spawn takes one from the count, so one step
		// can use two.
		if(ProjectReferenceClass.EnemyManagerRef.freePositions[3]!=1)
		{
			enemyType=Random.Range(0,2);
		
			GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
			enemy.transform.position=(ProjectReferenceClass.EnemyManagerRef.positions[3].position+ProjectReferenceClass.EnemyManagerRef.positions[4].position)/2;
					
			enemy.GetComponent<Renderer>().material.renderQueue=100;
			
			ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);
					
					
			enemyNumber--;
			if(enemyNumber<0)
			{
				
				ProjectReferenceClass.eventInProgress=false;
				ProjectReferenceClass.eventIsPending=false;
				show2LineMadly=false;
			}
				
		}
	
	
		if(ProjectReferenceClass.EnemyManagerRef.freePositions[1]!=1)
		{
			enemyType=Random.Range(0,2);
		
			GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
			enemy.transform.position=(ProjectReferenceClass.EnemyManagerRef.positions[1].position+ProjectReferenceClass.EnemyManagerRef.positions[2].position)/2;
			
			enemy.GetComponent<Renderer>().material.renderQueue=100;
			
			ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);

			enemyNumber--;
			if(enemyNumber<0)
			{
				
				ProjectReferenceClass.eventInProgress=false;
				ProjectReferenceClass.eventIsPending=false;
				show2LineMadly=false;
			}
				
		}
	}
	
	void Show2LineZombieEvent()
	{
		if(ProjectReferenceClass.CustomVariablesRef.enemyspeed==-1) ProjectReferenceClass.CustomVariablesRef.enemyspeed=2f;

		CheckForAvailablePositions();
				
		
		// Here the first spawn point does not touch the count; only the spawn between slots 1 and
		// 2 decrements it.
		if(ProjectReferenceClass.EnemyManagerRef.freePositions[3]!=1)
		{
			enemyType=Random.Range(0,4);
			
			GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
			enemy.transform.position=(ProjectReferenceClass.EnemyManagerRef.positions[3].position+ProjectReferenceClass.EnemyManagerRef.positions[4].position)/2;
			
			enemy.GetComponent<Renderer>().material.renderQueue=100;
			
			ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);
		}
		
		if(ProjectReferenceClass.EnemyManagerRef.freePositions[1]!=1)
		{
			enemyType=Random.Range(0,4);
			
			GameObject enemy =(GameObject)Instantiate(Resources.Load("Enemies/"+enemyTypes[enemyType]));
			enemy.transform.position=(ProjectReferenceClass.EnemyManagerRef.positions[1].position+ProjectReferenceClass.EnemyManagerRef.positions[2].position)/2;
			
			enemy.GetComponent<Renderer>().material.renderQueue=100;
			
			ProjectReferenceClass.EnemyManagerRef.MakeEnemyBlink(enemy);
			
			enemyNumber--;
			if(enemyNumber<0)
			{
				
				ProjectReferenceClass.eventInProgress=false;
				ProjectReferenceClass.eventIsPending=false;
				show2LineZombie=false;
			}
		}
	}
	
	
	
	bool CheckForAvailablePositions()
	{
		bool ok=false;
		
		// Rebuilds the 0/1 free-slot table from each position component's isFree. The result is
		// always true, and the callers ignore it.
		for(int i=0;i<ProjectReferenceClass.EnemyManagerRef.positionComponent.Count;i++)
		{	
			if(ProjectReferenceClass.EnemyManagerRef.positionComponent[i].isFree)
			{
				ProjectReferenceClass.EnemyManagerRef.freePositions[i]=0;
			}
			else
			{
				ProjectReferenceClass.EnemyManagerRef.freePositions[i]=1;
			}
		}
		
		ok=true;
		return ok;
	}
}

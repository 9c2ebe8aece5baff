/*
 * Shared behaviour for the falling enemies. Each frame, Update looks up any helper component or
 * field score marker that is still missing and removes the enemy when the game is over or the menu
 * is shown. It then moves the enemy and removes it once it passes the bottom point. SetParams must
 * run first, since the bottom point and the grid line heights it caches are 0 until then. Hits
 * come in through OnTriggerEnter and end in EnemyKilled or PlayerHit, and each of these spawns an
 * explosion and destroys the object; subclasses override them and call the base versions.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	private float bottomScreenposition;
	
	protected string color;
	private bool animationIsPlaying;
	private GameObject currentAnimation;
	/// <summary>
	/// EnemyKilled reads the number before each first underscore as a chain threshold and needs
	/// these in ascending order; the names are also the prefab names under Explosions.
	/// </summary>
	private string[] explosions = {"1_in_a_row","5_in_a_row","10_in_a_row","15_in_a_row","20_in_a_row","30_in_a_row", "40_in_a_row","50_in_a_row"};
	/// <summary>
	/// Turns the block lock state into one start and one stop: it is set when panic starts and
	/// cleared when the lock ends.
	/// </summary>
	private bool startPanicAnimation;
	//Scripts references
	private NGUIMakeBiggerInTime Score100Reference;
	private NGUIMakeBiggerInTime Score200Reference;
	private NGUIMakeBiggerInTime Score300Reference;
	private NGUIMakeBiggerInTime Score500Reference;
	
	internal PlayFBXAnimation PlayFBXAnimationReference;
	internal EnemyHitFlashContour EnemyHitFlashContourReference;
	
	//Public
	
	public int bonus;
	private float line1;
	private float line2;
	private float line3;
	private int oldExplosionNumber;
	
	void Start ()
	{
		
	}
	public void SetParams(){
		SetColor();
		bottomScreenposition = GameObject.Find("DestroyEnemyPoint").transform.position.y;
		line1 = GameObject.Find("Grid_Line1").transform.position.y;
		line2 = GameObject.Find("Grid_Line2").transform.position.y;	
		line3 = GameObject.Find("Grid_Line3").transform.position.y;
	}
	
	
	/// <summary>
	/// Función que establece el color del enemigo.
	/// </summary>
	public void SetColor(){
		// Takes the text between the last '_' and the first '(' of the name: for
		// "Madly_Red(Clone)" the '_' is at 5 and the '(' is at 9, so Substring(6, 3) gives "Red".
		// A name with no '(' gives a negative length, and Substring throws.
		color = this.gameObject.name.Substring(this.gameObject.name.LastIndexOf('_')+1, this.gameObject.name.IndexOf('(')-this.gameObject.name.LastIndexOf('_')-1);	
	}

	/// <summary>
	/// Función que se ejecuta cada frame.
	/// </summary>
	public virtual void Update () 
	{	
		//NGUI
		//Set the script references in the first frame
		if(EnemyHitFlashContourReference == null)
		{
			EnemyHitFlashContourReference = this.transform.GetComponentInChildren<EnemyHitFlashContour>();
		}
		if(PlayFBXAnimationReference == null)
		{
			PlayFBXAnimationReference = this.transform.GetComponentInChildren<PlayFBXAnimation>();
		}
		if(Score100Reference == null)
		{
			Score100Reference = GameObject.Find("FieldPoint1").GetComponent(typeof(NGUIMakeBiggerInTime)) as NGUIMakeBiggerInTime;
		}
		if(Score200Reference == null)
		{
			Score200Reference = GameObject.Find("FieldPoint2").GetComponent(typeof(NGUIMakeBiggerInTime)) as NGUIMakeBiggerInTime;
		}
		if(Score300Reference == null)
		{
			Score300Reference = GameObject.Find("FieldPoint3").GetComponent(typeof(NGUIMakeBiggerInTime)) as NGUIMakeBiggerInTime;
		}
		if(Score500Reference == null)
		{
			Score500Reference = GameObject.Find("FieldPoint5").GetComponent(typeof(NGUIMakeBiggerInTime)) as NGUIMakeBiggerInTime;
		}
		//NGUI END
		
		if (ProjectReferenceClass.gameOver || ProjectReferenceClass.showMenu) {
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs
			// once.
			Destroy (this.gameObject);
		}
		
		MoveEnemyForward ();

		OutOfScreen ();
		
		if(ProjectReferenceClass.BlockLockManagerRef.blockLockStarted)
		{
			if(!startPanicAnimation)
			{
				startPanicAnimation = true;
				StartEnemyAnimation("Panic");
			}
			
		}
		else
		{
			// This runs only on the frame the lock ends: the model blinks once and
			// animationIsPlaying is cleared.
			if(startPanicAnimation)
			{
				PlayFBXAnimationReference.PlayThisAnimOnce("blink");
				animationIsPlaying = false;
			}
			startPanicAnimation = false;
		}
		
	}
	
	/// <summary>
	/// Función que se ejecuta cuando se produce alguna colisión y activa la variable "isTrigger" en el componente Collider.
	/// </summary>
	/// <param name="other">Collider que entró en el trigger</param>
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.name.Contains("Laser")) {
			EnemyKilled ();
		}
		
		if (other.name == "Player") {
			PlayerHit ();
		}
	}
	
	/// <summary>
	/// Comprueba si el enemigo a salido de la pantalla por la parte de debajo.
	/// </summary>
	private void OutOfScreen ()
	{
		// An enemy that gets below DestroyEnemyPoint explodes and is removed without any score.
		if (transform.position.y<bottomScreenposition) {
			LevelGeneratorHit();
		}
	}
	
	/// <summary>
	/// Función que se ejecuta si el enemigo a salido de la pantalla.
	/// </summary>
	private void LevelGeneratorHit ()
	{
		GameObject levelGeneratorExplosion;
		levelGeneratorExplosion = Instantiate (Resources.Load("Explosions/Shockwave")) as GameObject;
		levelGeneratorExplosion.transform.position = this.gameObject.transform.position;
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Explosion_" + 1,1.0f,false);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Movimiento hacia delante del enemigo.
	/// </summary>
	private void MoveEnemyForward ()
	{
		// Wind pushes the enemy up at a fixed 1 unit per second and restarts the tornado clip each
		// frame. Normal play moves it down at enemyspeed units per second. A block lock shifts it
		// by a tiny fixed step per frame that is not scaled by time.
		if (!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted) 
		{
			//Does no get Blocked
			if(ProjectReferenceClass.windInProgress)
			{
				//Forward
				transform.position += transform.up * 1.0f * Time.deltaTime;
				PlayFBXAnimationReference.PlayThisAnimOnce("tornado");
			}
			else{
				//Normal
				transform.position -= transform.up * ProjectReferenceClass.CustomVariablesRef.enemyspeed * Time.deltaTime;
			}
		}
		else {
			//Gets Blocked
			transform.position -= transform.up * 0.000001f;
		}
	}
	/// <summary>
	/// Starts the given animation on the enemy.
	/// </summary>
	/// <param name="animationName">Animation name.</param>
	public void StartEnemyAnimation(string animationName)
	{
		//Set animations per enemy
		if(animationName.Contains("Panic"))
		{
			// For Panic the tests run in turn, and a later match overwrites an earlier one. Stony
			// skips names containing Double, and a name that matches none loads
			// "EnemyAnimations/Panic". Other requests, such as "Madly_Parry", are loaded by name
			// as given.
			if(this.gameObject.name.Contains("Zombie"))
			{
				animationName = "Zombie_Panic";
			}
			if(this.gameObject.name.Contains("Madly"))
			{
				animationName = "Madly_Panic";
			}
			if(this.gameObject.name.Contains("Multi"))
			{
				animationName = "Multi_Panic";
			}
			if(this.gameObject.name.Contains("Blinky"))
			{
				animationName = "Blinky_Panic";
			}
			if(this.gameObject.name.Contains("DoubleStony"))
			{
				animationName = "DoubleStony_Panic";
			}
			if(this.gameObject.name.Contains("Flippy"))
			{
				animationName = "Flippy_Panic";
			}
			if(this.gameObject.name.Contains("Stony") && !this.gameObject.name.Contains("Double"))
			{
				animationName = "Stony_Panic";
			}
			if(this.gameObject.name.Contains("4in1"))
			{
				animationName = "4in1_Panic";
			}
			
			PlayFBXAnimationReference.PlayThisAnimLoop("panic");
		}
		
		currentAnimation = Instantiate(Resources.Load("EnemyAnimations/"+ animationName)) as GameObject;
		// The effect is parented at the local origin with no rotation, so it follows the enemy and
		// is removed when the enemy is destroyed.
		currentAnimation.transform.parent = this.gameObject.transform;
		currentAnimation.transform.localPosition = new Vector3(0,0,0);
		currentAnimation.transform.localEulerAngles = new Vector3(0,0,0);
		animationIsPlaying = true;
	}	

	/// <summary>
	/// Function to destroy enemy
	/// </summary>
	public virtual void EnemyKilled ()
	{
		// With the super weapon active, a kill adds no kill count, no bonus and no orb.
		if (!ProjectReferenceClass.playerManagerRef.superWeaponActive) {
			ProjectReferenceClass.EnemyManagerRef.enemiesKilled++;
			CalculateBonus ();
			DropGeneratorOrbs ();
		}
		int id = 0;
		// Takes the highest threshold below consecutiveShoots. At 12, the thresholds 50 down to 15
		// fail and 10 passes, giving id 2 and "10_in_a_row". At 1 or fewer, none passes and id
		// stays 0.
		for (int i = explosions.Length-1; i >= 0; i--) {
			
			if (int.Parse(explosions [i].Split ('_') [0]) < ProjectReferenceClass.ScoreManagerRef.consecutiveShoots) {
				id = i;
				break;
			}
		}
		GameObject explosion;
		explosion = Instantiate (Resources.Load ("Explosions/" + explosions [id])) as GameObject;
		explosion.transform.position = this.gameObject.transform.position;
	
		Destroy (this.gameObject);
		// The sound index is capped at 5, so the 40 and 50 prefabs share Explosion_5.
		if(id>5)
		{
			id = 5;
		}
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Explosion_" + id,1.0f,false);
	}
	
	private void DropGeneratorOrbs ()
	{
		GameObject generatorOrb;
		generatorOrb = Instantiate(Resources.Load("Generator_Orb")) as GameObject;
		generatorOrb.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y , -0.3f);
	}
	
	/// <summary>
	/// Calcula el bonus del disparo del jugador.
	/// </summary>
	private void CalculateBonus ()
	{
		// The first line the enemy is above decides the zone, tested from line1 down; at or below
		// line3 it gets Zone4Points. Above line1 flags the FieldPoint3 marker, above line2
		// FieldPoint2, above line3 FieldPoint1, and the last zone FieldPoint5.
		float enemyPosY = this.gameObject.transform.position.y;
		if (enemyPosY > line1) {
			this.bonus = ProjectReferenceClass.CustomVariablesRef.Zone1Points;
			Score300Reference.thisMustBeBigger = true;
		} else if (enemyPosY > line2) {
			this.bonus = ProjectReferenceClass.CustomVariablesRef.Zone2Points;
			Score200Reference.thisMustBeBigger = true;
		} else if (enemyPosY > line3) {
			this.bonus = ProjectReferenceClass.CustomVariablesRef.Zone3Points;
			Score100Reference.thisMustBeBigger = true;
		} else {
			this.bonus = ProjectReferenceClass.CustomVariablesRef.Zone4Points;
			Score500Reference.thisMustBeBigger = true;
		}
	}
	
	/// <summary>
	/// Función que comprueba si el jugador ha sido tocado por un enemigo y resta una vida.
	/// </summary>
    public void PlayerHit ()
	{
		// An already invincible player loses nothing. Otherwise a shield grants invincibility and
		// restarts its timer, and with no shield the game ends. Either way the chain resets and
		// the enemy explodes with the smallest effect.
		if (!ProjectReferenceClass.playerHasLifesAndInvincible) {
			if(ProjectReferenceClass.shieldEquiped>0)
			{
				ProjectReferenceClass.playerHasLifesAndInvincible = true;
				GameObject.Find ("ScriptsHolder").GetComponent<PlayerManager> ().current_invincibleTimer = 0;
				ProjectReferenceClass.SoundManagerRef.AddFxSound("Shield hit 2",1.0f,false);
				ProjectReferenceClass.UIUpdateRef.UpdateInfo();
			}
			else
			{
				ProjectReferenceClass.GameManagerReference.GameOver ();
			}
		}
		ProjectReferenceClass.ScoreManagerRef.ResetChain ();
		ProjectReferenceClass.SoundManagerRef.AddFxSound("Madly hit",1.0f,false);
		GameObject explosion;
		explosion = Instantiate (Resources.Load ("Explosions/" + explosions [0])) as GameObject;
		explosion.transform.position = this.gameObject.transform.position;
	
		Destroy (this.gameObject);
	}
	

	
	/// <summary>
	/// Genera aleatoriamente una moneda.
	/// </summary>
	public void GenerateCoin()
	{
		// maxCoins comes from the last enemy type found in the name, and a name with no match
		// drops no coins. The else keeps a DoubleStony name from taking the Stony count.
		int maxCoins = 0;
		int probability = 50;
		if (this.gameObject.name.Contains("Madly")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.madlyMaxCoins;
		}
		if (this.gameObject.name.Contains("Multi")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.multiMaxCoins;
		}
		if (this.gameObject.name.Contains("Zombie")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.zombieMaxCoins;
		}
		if (this.gameObject.name.Contains("Flippy")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.flippyMaxCoins;
		}
		if (this.gameObject.name.Contains("DoubleStony")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.doubleStonyMaxCoins;
		}
		//This enemy has a separted if statement because Stony is extended of DoubleStony
		else if (this.gameObject.name.Contains("Stony")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.stonyMaxCoins;
		}
		if (this.gameObject.name.Contains("Blinky")) {
			maxCoins = ProjectReferenceClass.CustomVariablesRef.blinkyMaxCoins;
		}
		
		// Only the best cannon counts: gold gives a sure drop plus one extra coin, silver a sure
		// drop, bronze 75, and otherwise the chance stays at 50.
		if (ProjectReferenceClass.goldCannon) {
			probability = 100;
			maxCoins++;
		} else if (ProjectReferenceClass.silverCannon) {
			probability = 100;
		} else if (ProjectReferenceClass.bronzeCannon) {
			probability = 75;
		}
		
		// Each coin rolls on its own over 0 to 99. With bronze and a chain of 10, a roll under 85
		// wins, so each coin has an 85 percent chance. When probability plus chain reaches 100 or
		// more, every roll wins.
		for (int i = 0; i < maxCoins; i++) {
			int random = Random.Range (0, 100);
			if (random < (probability + ScoreManager.chain)) {
				GameObject coin;
				coin = Instantiate (Resources.Load ("Coin")) as GameObject;
				coin.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y , -0.3f);
			}
		}
		
	}
	
}

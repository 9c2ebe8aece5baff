/*
 * Moves a projectile along -transform.up at the speed set in CustomVariables. It is destroyed
 * outside a vertical band, on game over or when the menu is shown. Touching "Player" either starts
 * the invincibility window handled by PlayerManager or ends the game.
 */
using UnityEngine;

public class ReturnShoot : MonoBehaviour {

	// Use this for initialization
	float speed;

	float topScreenPosition;
	float bottomScreenposition;

	void Start () {
        
        // Spawned clones take their prefab's name, so random shots ("RandomReturnShoot...") skip
        // the parry sound.
        if (!transform.name.Contains("Random"))
        {
            ProjectReferenceClass.SoundManagerRef.AddFxSound("Parry 3");
        }
        speed = ProjectReferenceClass.CustomVariablesRef.returnShootSpeed;
        topScreenPosition = 6.6f;
		bottomScreenposition = -3.3f;

	}	
	
	/// <summary>
	/// No shield is removed here; PlayerManager removes it on the next frame because the flag is
	/// set and the timer is 0. Shots that reach an already invincible player just vanish.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        if (other.name == "Player")
        {
            if (!ProjectReferenceClass.playerHasLifesAndInvincible)
			{
				if(ProjectReferenceClass.shieldEquiped > 0){
					ProjectReferenceClass.playerHasLifesAndInvincible = true;
					// Zeroing the timer makes PlayerManager deal damage on its next running
					// Update.
					GameObject.Find("ScriptsHolder").GetComponent<PlayerManager>().current_invincibleTimer = 0;
					ProjectReferenceClass.UIUpdateRef.UpdateInfo();
					Destroy(gameObject);
				}else{
					//If no lifes left, Game Over
					ProjectReferenceClass.GameManagerReference.GameOver();
					Destroy(gameObject);
				}
			}
			else
			{
				//if player is invincible, return shoot disappear

				Destroy(gameObject);
			}
        }
	}
	// Update is called once per frame
	void Update () {
		// Destroy is deferred to the end of the frame, so the move and bounds check below still
		// run this frame.
		if(ProjectReferenceClass.gameOver || ProjectReferenceClass.showMenu){
			Destroy(gameObject);

		}
        MoveBulletForward();
        OutOfScreen();
	}

	void OutOfScreen()
	{
		// Vertical bounds are fixed at 6.6 and -3.3 world units.
		if(transform.position.y > topScreenPosition || transform.position.y < bottomScreenposition)
		{
			Destroy(gameObject);
		}
	}

	void MoveBulletForward()
	{
        // Speed is in units per second; moving against transform.up sends an unrotated shot
        // downward.
        transform.position -= transform.up * speed * Time.deltaTime;			
	}
}

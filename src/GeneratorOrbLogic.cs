using UnityEngine;

/// <summary>
/// A collectible orb. It starts fading once captured or once it falls below y -3, then shrinks and
/// is destroyed.
/// </summary>
public class GeneratorOrbLogic : MonoBehaviour {
	
	/// <summary>
	/// The alive timer_ contor.
	/// </summary>
	private float aliveTimer_Contor;
	
	/// <summary>
	/// The alive timer_ value.
	/// </summary>
	private float aliveTimer_Value;
	
	/// <summary>
	/// The refill effect.
	/// </summary>
	public GameObject refillEffect;
	
	/// <summary>
	/// The generator_ orb_ blink reference.
	/// </summary>
	public GameObject Generator_Orb_Blink_Ref;
	
	/// <summary>
	/// The down in alpha.
	/// </summary>
	private bool downAlpha;
	
	/// <summary>
	/// The captured.
	/// </summary>
	private bool captured;

	// Use this for initialization
	void Start () {
		// The orb waits 2 seconds before shrinking once it drops low; capture sets the timer to 0
		// so it shrinks at once.
		aliveTimer_Value=2;
		aliveTimer_Contor=aliveTimer_Value;
		downAlpha=false;
		captured=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y<-3 || captured)
		{
		BlinkInvinciblePlayer();
		aliveTimer_Contor-=Time.deltaTime;
		
		if(aliveTimer_Contor<0)
		{
			// Shrinks by 0.1 per frame, so the speed depends on frame rate, e.g. from scale 1 it
			// is gone in about 10 frames.
			transform.localScale-=new Vector3(0.1f,0.1f,0.1f);
			if(transform.localScale.x<0.1f){Destroy(this.gameObject);}
		}
				
		}
	}

	/// <summary>
	/// Colison with player makes it give itself to the gerator
		/// </summary>
		/// <param name='other'>
		/// Other.
		/// </param>
	void OnTriggerEnter(Collider other)
	{
		if(other.name=="Player")
		{
				GameObject.Find("ScriptsHolder").GetComponent<LevelGeneratorManager>().GiveOrbToGenerator();
			// The collider is removed so the orb cannot be collected twice.
			Destroy(transform.FindChild("Generator_Orb").GetComponent<SphereCollider>());
			captured=true;
			refillEffect.SetActive(true);
			ProjectReferenceClass.SoundManagerRef.AddFxSound("Generator_Orb",1,false);
			aliveTimer_Contor=0;
		}
	}
	
	/// <summary>
	/// Blinks the invincible player.
	/// </summary>
	void BlinkInvinciblePlayer(){	
		Color alphaChange=Generator_Orb_Blink_Ref.transform.GetComponent<Renderer>().material.GetColor("_TintColor");
		if(!downAlpha)
			alphaChange.a+=0.01f;
		else
			alphaChange.a-=0.01f;
		
		
		// The alpha bounces between 0 and 0.10 in steps of 0.01, about 10 frames per direction.
		if(alphaChange.a>=0.10f){alphaChange.a=0.10f;downAlpha=true;}
		if(alphaChange.a<=0){alphaChange.a=0;downAlpha=false;}
		
		Generator_Orb_Blink_Ref.GetComponent<SkinnedMeshRenderer>().enabled=true;
		
		Generator_Orb_Blink_Ref.transform.GetComponent<Renderer>().material.SetColor("_TintColor",alphaChange);
	}
}

using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Tints the boss particles red while the watched level is locked, green once it is open.
/// </summary>
public class WorldMapBossColor : MonoBehaviour 
{
	public GameObject levelToObserveReference;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (levelToObserveReference != null)
		{
			if (levelToObserveReference.GetComponent<WorldMapLocationInfo>().levelLocked == true)
				GetComponent <ParticleSystem>().startColor = Color.red;
			else
				GetComponent <ParticleSystem>().startColor = Color.green;
		}
	}
}

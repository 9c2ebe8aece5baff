/*
 * Keeps the shared windInProgress flag true from Start until this object destroys itself four
 * seconds later.
 */
using System.Security.Cryptography;
using UnityEngine;

public class TempTornadoScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		ProjectReferenceClass.windInProgress = true;
		Destroy (this.gameObject, 4);
	}
	
	private void OnDestroy()
	{
		ProjectReferenceClass.windInProgress = false;
	}
}

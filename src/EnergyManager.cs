/*
 * Mirrors the shared shieldEquiped count on a row of icons, polling it each frame and refreshing
 * the icons only when the count changes.
 */
using UnityEngine;

public class EnergyManager : MonoBehaviour 
{
	int energyLevel;
	int prev_energyLevel;
	
	public GameObject energyLostEffect;
	public GameObject energyGainEffect;
	
	public GameObject[] energyLevels;
	
	bool setInitialEnergy;
		
	
	void Start () 
	{
		prev_energyLevel=energyLevel;
		
	}
	
	void Update () 
	{
		energyLevel = ProjectReferenceClass.shieldEquiped;
		
		if(prev_energyLevel!=energyLevel)
		{
			PlayerLostEnergy();
			prev_energyLevel=energyLevel;
		}
		
	}
	
	
	internal void PlayerLostEnergy()
	{
		for(int index=0;index<energyLevels.Length;index++)
		{
			// Icons below the level stay on: with level 2 and three icons, indexes 0 and 1 show
			// and index 2 hides.
			if(index<energyLevel) energyLevels[index].SetActive(true);
			else energyLevels[index].SetActive(false);
		}
		
		if(energyLevel<prev_energyLevel) ProjectReferenceClass.SoundManagerRef.AddFxSound("Loosing_energy",1.0f,false);
	}
	
	
}

/*
 * Holds the fan's cooldown and tornado timer state. Start does nothing, so the fields stay at
 * their defaults until CustomConstructorFan sets a cooldown of 25 and a tornado timer of 4.
 */
using UnityEngine;

public class FanManager : MonoBehaviour
{
	int currentTime;
	int coolDownTimer;
	float initialTime;
	
	bool fanIsActive;
	
	bool thisFlasedIconDone;
	
	float tornadoActiveTimer_Contor;
	float tornadoActiveTimer_Value;
	
		
	void Start () 
	{
	}
	
	public void CustomConstructorFan()
	{
					
		currentTime=0;
		coolDownTimer=25;
		initialTime=0;
		
		fanIsActive=false;
		
		tornadoActiveTimer_Value=4f;
		tornadoActiveTimer_Contor=tornadoActiveTimer_Value;
	}
	
}

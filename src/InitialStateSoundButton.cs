/*
 * On start, if both the SoundManager music and effects volumes are zero, shows only the SoundOff
 * child of SoundControll and hides its siblings. It then logs both volumes.
 */
using UnityEngine;

public class InitialStateSoundButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Debug.Log("START SOUND");
		
		if(SoundManager.managerSoundVolume==0 && SoundManager.managerFxVolume==0)
		{
			GameObject soundControl = transform.FindChild("SoundControll").gameObject;
			for(int i=0;i<soundControl.transform.childCount;i++)
			{
				if(soundControl.transform.GetChild(i).name=="SoundOff")
				{
					soundControl.transform.GetChild(i).gameObject.SetActive(true);
				}
				else
				{
					soundControl.transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		
		Debug.Log(" "+SoundManager.managerSoundVolume+" "+SoundManager.managerFxVolume);
	}
		
	// Update is called once per frame
	void Update () {	
	}
}

/*
 * SetIOS stores a fixed device-type string in ProjectReferenceClass and always returns true.
 */
using UnityEngine;

public class DetectAndSetQuality_IOS : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	internal static bool SetIOS()
	{
		ProjectReferenceClass.deviceType = "iPad4Gen";
		return true;
	}
}

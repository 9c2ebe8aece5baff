using UnityEngine;

/// <summary>
/// Removes its own object as soon as no block lock is running, checked every frame.
/// </summary>
public class CheckBlockLockStatus : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
    //destroy block lock objects if no block lock was started
    if(!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted){
       Destroy(transform.gameObject);
    }
	}
}

using UnityEngine;

public class NewBossBoinky6Explosions : MonoBehaviour 
{
	private float timerToCallLevelComplete = 2.0f;
	public GameObject BossDropBlockLockReference;
	private bool dropAwarded;
	
	/// <summary>
	/// Two seconds after this object appears, a single drop is spawned; dropAwarded stops it from
	/// repeating. The boss is then no longer active, so EnemyManager completes the level.
	/// </summary>
	void Update ()
	{
		timerToCallLevelComplete -= Time.deltaTime;
		if(timerToCallLevelComplete < 0.0f && !dropAwarded)
		{
			GameObject thisBlockLockDrop = Instantiate(BossDropBlockLockReference);
			thisBlockLockDrop.transform.position = new Vector3(0.0f,7.0f,-1.0f);
			thisBlockLockDrop.name = "BlockLockDrop";
			dropAwarded = true;
			ProjectReferenceClass.EnemyManagerRef.bossIsActive = false;
		}
	}
	

	private void Create6Explosions()
	{
		transform.FindChild("Object002").gameObject.GetComponent<SkinnedMeshRenderer>().enabled = false;

		// Children Dummy002 through Dummy007 each get an explosion; the "Dummy00" prefix plus one
		// digit only works up to 9.
		for(int i = 2; i<8;i++)
		{
		GameObject currExplosion = Instantiate(Resources.Load("Explosions/50_in_a_row")) as GameObject;
			currExplosion.transform.position = transform.FindChild("Dummy00"+i).transform.position;
			Destroy(transform.FindChild("Dummy00"+i).gameObject,0.3f);
		}
		// The parent outlives the 2 s drop timer by 0.1 s, so the drop spawns before the parent is
		// destroyed.
		Destroy(transform.parent.gameObject,2.1f);
	}
}

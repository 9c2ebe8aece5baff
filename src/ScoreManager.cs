using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static int chain;
	public int consecutiveShoots;
	public GameObject PointsAwardedReference;

	// Use this for initialization
	void Start () {	
	}

	public void CustomConstructor(){
		chain = -1;
		ProjectReferenceClass.levelScore = 0;
	}
	// Update is called once per frame
	void Update () {
	}

	void ScoreUpdate(){
		if(!ProjectReferenceClass.BlockLockManagerRef.blockLockStarted){
			ProjectReferenceClass.levelScore ++;
			ProjectReferenceClass.NumberComposerReference.UpdateScore(ProjectReferenceClass.levelScore);

		}
	}

	/// <summary>
	/// Chain stops growing at 50, while consecutiveShoots grows by 1 per shot with no limit.
	/// </summary>
	public void UpdateChain(){
		consecutiveShoots ++;
		if(chain < 50){
			chain ++;
		}
	}

	/// <summary>
	/// Sets chain back to -1, as CustomConstructor does, so the next kill gives no chain bonus.
	/// </summary>
	public void ResetChain(){
		chain = -1;
		consecutiveShoots = 0;
	}

	/// <summary>
	/// Chain bonus tiers: 1-3 gives 1, 4-9 gives 2, 10-16 gives 3, 17-24 gives 4, above 24 gives 5.
	/// The label shows points plus chain bonus but leaves out bonus. For example, chain 5, points
	/// 10, bonus 3 shows "+12" and returns 15.
	/// </summary>
	public int CalculateScore(int points, int bonus, Vector3 spawnPosition){

		int bonusChain = 0;
		if(chain > 0 && chain <=3 ){
			bonusChain = 1;
		}
		if(chain > 3 && chain <= 9 ){
			bonusChain = 2;
		}
		if(chain > 9 && chain <= 16 ){
			bonusChain = 3;
		}
		if(chain > 16 && chain <= 24 ){
			bonusChain = 4;
		}
		if(chain > 24){
			bonusChain = 5;
		}

		GameObject  PointsAwarded = Instantiate(PointsAwardedReference);

		PointsAwarded.GetComponent<TextMesh>().text	= "+" + (bonusChain + points).ToString();
		PointsAwarded.transform.FindChild("Shadow").GetComponent<TextMesh>().text	= "+" + (bonusChain + points).ToString();

		// The label keeps the spawn x and y and takes a fixed depth.
		PointsAwarded.transform.position = new Vector3(spawnPosition.x,
		                                               spawnPosition.y,
		                                               -2.285f);

		return bonusChain + points + bonus;
	}

}

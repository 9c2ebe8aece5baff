using UnityEngine;

/// <summary>
/// Fires a return shot every timeBetweenShoots seconds, with the default of 1 s. Shots start at y =
/// 5 at a random x within ±3.9.
/// </summary>
public class RandomReturnShoot : MonoBehaviour
{

    // Use this for initialization
    float timeBetweenShoots = 1;
    float currentTime;


    void Start()
    {
        currentTime = 0;
    }

    public void SetShotTime(float time)
    {
        timeBetweenShoots = time;
    }

    void Update()
    {
        if (timeBetweenShoots > currentTime)
        {
            currentTime += Time.deltaTime;
        }
        else
        {            
            currentTime = 0;
            GameObject tempFlame;            

            // Only the boss variant plays a sound.
            if(ProjectReferenceClass.EnemyManagerRef.bossIsActive)
            {
                tempFlame = Instantiate(Resources.Load("RandomReturnShoot")) as GameObject;
                ProjectReferenceClass.SoundManagerRef.AddFxSound("RandomCloudShots2");
            }
            else
            {
                tempFlame = Instantiate(Resources.Load("RandomReturnShootClouds")) as GameObject;
            }

            float randomposition = Random.Range(-3.9f, 3.9f); 
            tempFlame.transform.position = new Vector3(randomposition, 5, 0);
        }

    }
}

/*
 * Spawns a projectile at a random x along y 5 each time the interval passes. The prefab and sound
 * depend on whether EnemyManager reports an active boss.
 */
using UnityEngine;

public class RandomReturnShoot : MonoBehaviour
{

    // Use this for initialization
    float timeBetweenShoots = 1;
    float currentTime;


    void Start()
    {
        currentTime = 0;
    }

    /// <summary>
    /// Sets the interval in seconds; currentTime is kept, so a shorter interval can trigger a spawn
    /// on the next frame.
    /// </summary>
    public void SetShotTime(float time)
    {
        timeBetweenShoots = time;
    }

    void Update()
    {
        // Time carried past the interval is dropped: with an interval of 1, a spawn happens on the
        // first frame where currentTime is at least 1, and the count restarts from 0.
        if (timeBetweenShoots > currentTime)
        {
            currentTime += Time.deltaTime;
        }
        else
        {            
            currentTime = 0;
            GameObject returnShot;            

            // The boss variant also plays a sound; the cloud variant spawns without one.
            if(ProjectReferenceClass.EnemyManagerRef.bossIsActive)
            {
                returnShot = Instantiate(Resources.Load("RandomReturnShoot")) as GameObject;
                ProjectReferenceClass.SoundManagerRef.AddFxSound("RandomCloudShots2");
            }
            else
            {
                returnShot = Instantiate(Resources.Load("RandomReturnShootClouds")) as GameObject;
            }

            // Random x between -3.9 and 3.9; the spawn uses the prefab's own rotation.
            float randomX = Random.Range(-3.9f, 3.9f); 
            returnShot.transform.position = new Vector3(randomX, 5, 0);
        }

    }
}

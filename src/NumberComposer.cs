/*
 * Shows the player's score on a UI Text, refreshes the perfect-play bar on each score change, and
 * builds coin counts out of digit prefabs loaded from Resources. CustomConstructor must be called
 * to look up the score and coin objects and to clear the highscore request. Update then lazily
 * finds PerfectPlayManager and runs a requested highscore update once another script sets
 * scoreUpdateDone.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class NumberComposer : MonoBehaviour
{
    private GameObject currentScoreRef;
    private GameObject currentCoinsRef;

    /// <summary>
    /// Checked every frame together with scoreUpdateDone; both flags are cleared once the highscore
    /// update has run.
    /// </summary>
    bool updateHighscoreRequested;

    public bool scoreUpdateDone;

 

    public int oldHighscore;

    public Text NGUILabelScoreReference;

    PerfectPlayManager PerfectPlayManagerReference;

    //------------------------------------------------------------------------------------------
    void Start()
    {
        
    }
    
    //------------------------------------------------------------------------------------------
    public void CustomConstructor()
    {
        currentCoinsRef = GameObject.Find("CurrentCoins");
        currentScoreRef = GameObject.Find("CurrentScore");
        updateHighscoreRequested = false;
    }
    
    //------------------------------------------------------------------------------------------
    void Update()
    {
        if (updateHighscoreRequested)
        {
			Debug.Log("UPDATE SCORE REQUESTED");

            if (scoreUpdateDone == true)
            {

                scoreUpdateDone = false;

                if (ProjectReferenceClass.deviceType.Contains("iPad"))
                {
                    UpdateHighScoreGameOver(oldHighscore);
                }
                else
                {
                    UpdateHighScoreGameOver(oldHighscore);
                }

                updateHighscoreRequested = false;

            }
        }

        // UpdateScore depends on this reference, so it must not be called before Update has run
        // with ScriptsHolder in the scene.
        if(PerfectPlayManagerReference == null)
        {
            PerfectPlayManagerReference = GameObject.Find("ScriptsHolder").GetComponent<PerfectPlayManager>();

        }
                
    }//End Update
    
    //------------------------------------------------------------------------------------------
    public void ShowNumber(int number, string type, Vector3 position, float autodestroyTime)
    {
    }
    
    //------------------------------------------------------------------------------------------
    public void UpdateScore(int newScore)
    {
        
        // The text is written before UpdatePerfectPlayStatus runs, because that method parses the
        // score from label text rather than receiving newScore.
        NGUILabelScoreReference.text = newScore.ToString();

        PerfectPlayManagerReference.UpdatePerfectPlayStatus();

    }//End UpdateScore

    

    
    //------------------------------------------------------------------------------------------
    public void UpdateCoins(int newCoins)
    {
    }//End UpdateCoins

    //------------------------------------------------------------------------------------------
    public void UpdateInterfaceCoins(int newCoins, string textHolderName)
    {
        GameObject textHolder = GameObject.Find(textHolderName);

        // Destroy is deferred to the end of the frame, so GetChild(c) still sees every old digit
        // while this loop runs.
        for(int c=0;c<textHolder.transform.childCount;c++)
        {
            GameObject.Destroy(textHolder.transform.GetChild(c).gameObject);
        }

        var numbers = new List<int>();

        float letterSpaceValue = 0.22f;

        // Digits are collected least significant first: 305 gives [5, 0, 3], and a value from 0 to
        // 9 gives a single entry.
        while (newCoins > 9)
        {
            numbers.Add(newCoins % 10);
            newCoins /= 10;
        }

        numbers.Add(newCoins);

        for (int i = 0; i < numbers.Count; i++)
        {
            var digit = Instantiate(Resources.Load("Numbers/Black/" + numbers[i])) as GameObject;
            // The clone loses its SetRenderQueueNotShared component and gets render queue 3000,
            // Unity's Transparent queue, on its own material instance.
            Destroy(digit.GetComponent<SetRenderQueueNotShared>());
            digit.GetComponent<Renderer>().material.renderQueue = 3000;
            digit.transform.parent = textHolder.transform;
            // Each digit sits 0.22 further left, so the number is right-aligned: for 305, the 5 is
            // at x 0, the 0 at -0.22 and the 3 at -0.44.
            digit.transform.localPosition = new Vector3(-i * letterSpaceValue, 0, 0);
        }
    }

    //------------------------------------------------------------------------------------------
    public void UpdateScoreGameOver(int newScore, string textHolderName)
    {
    }//End UpdateScoreGameOver
    
    //------------------------------------------------------------------------------------------
    public void UpdateHighScoreGameOver(int newScore)
    {
    }//End UpdateHighScoreGameOver
    
    //------------------------------------------------------------------------------------------
}

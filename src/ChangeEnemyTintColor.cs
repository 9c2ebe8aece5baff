/*
 * Tints this enemy's material once, on its first Update, with the colour that the grandparent's
 * name selects, read from the StoreEnemiesCollors component on the object named ScriptsHolder.
 */
using UnityEngine;

public class ChangeEnemyTintColor : MonoBehaviour
{
    /// <summary>
    /// Set true at the end of the first Update, so the lookup and SetColor calls run only once per
    /// object.
    /// </summary>
    internal bool colorSetDone;

    void Start()
    {
        colorSetDone = false;
    }

    void Update()
    {
        //set enemy tint color
        if (!colorSetDone)
        {
            //set enemy RED colors
            if (transform.parent.parent.name.Contains("Red"))
            {
                transform.GetComponent<Renderer>().material.SetColor("_ColorTint", GameObject.Find("ScriptsHolder").GetComponent<StoreEnemiesCollors>().enemy_RED);
            }

            //set enemy BLUE colors
            if (transform.parent.parent.name.Contains("Blue"))
            {
                transform.GetComponent<Renderer>().material.SetColor("_ColorTint", GameObject.Find("ScriptsHolder").GetComponent<StoreEnemiesCollors>().enemy_BLUE);
            }

            //set enemy GREEN colors
            if (transform.parent.parent.name.Contains("Purple"))
            {
                // A grandparent name containing Purple gets enemy_GREEN. The three checks are
                // independent, so a name holding several of the words ends with the colour of the
                // last match.
                transform.GetComponent<Renderer>().material.SetColor("_ColorTint", GameObject.Find("ScriptsHolder").GetComponent<StoreEnemiesCollors>().enemy_GREEN);
            }

            //set color has ended
            colorSetDone = true;
        }
    }
}

// Stand-in for the text-effect plug-in's EffectManager: records which animation was asked for (the plug-in only draws).
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public int lastPlayedAnimation = -1;
    public int timesPlayed;

    public void PlayAnimation(int index)
    {
        lastPlayedAnimation = index;
        timesPlayed++;
        gameObject.SetActive(true);
    }
}

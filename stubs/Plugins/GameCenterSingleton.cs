// Stand-in for the Game Center sign-in service: no user is ever signed in, so no achievements are loaded.
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenterSingleton
{
    public IAchievement[] achievements; // stays null: nobody signs in

    public void Initialize()
    {
        Debug.Log("GameCenter: no user signed in");
    }

    public void ShowAchievementUI()
    {
        Debug.Log("GameCenter: the achievements view would show here");
    }

    public void ShowLeaderboardUI()
    {
        Debug.Log("GameCenter: the leaderboard view would show here");
    }
}

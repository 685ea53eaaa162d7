using UnityEngine;

/// <summary>
/// Opens the sign-in service's own leaderboard and achievements screens.
/// </summary>
public class PlayServicesManager
{
    public static void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public static void ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }
}

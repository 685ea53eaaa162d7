/*
 * Reads and writes the player's settings as PlayerPrefs integers, with flags stored as 1 or 0. A
 * missing key reads as its default, and any stored value other than 1 reads as false.
 */
using UnityEngine;

/// <summary>
/// The player's saved settings, kept in PlayerPrefs.
/// </summary>
public class PreferenceManager
{
    /// <summary>
    /// Set by the ad-removal purchase; the game itself only reads it.
    /// </summary>
    public static bool AdsRemoved
    {
        get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
    }

    public static bool HasLogIn
    {
        get { return PlayerPrefs.GetInt("HasLogIn", 0) == 1; }
        set { PlayerPrefs.SetInt("HasLogIn", value ? 1 : 0); }
    }

    public static bool HasRatedUs
    {
        get { return PlayerPrefs.GetInt("HasRatedUs", 0) == 1; }
        set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
    }

    public static bool getGameTutorialShowin()
    {
        // Until GameTutorial is saved, the answer follows DB.SHOW_GAME_TUTORIAL.
        return PlayerPrefs.GetInt("GameTutorial", DB.SHOW_GAME_TUTORIAL ? 1 : 0) == 1;
    }

    public static int getSpawn()
    {
        return PlayerPrefs.GetInt("Spawn", 0);
    }

    public static void setSpawn(int id)
    {
        PlayerPrefs.SetInt("Spawn", id);
    }

    public static int getCashBoosterLevel()
    {
        return PlayerPrefs.GetInt("CashBoosterLevel", 0);
    }

    public static void incrementPlayerCoins(int coins)
    {
        // Adds to the stored total without bounds, so a negative amount subtracts; with nothing
        // stored, the total starts from 0.
        PlayerPrefs.SetInt("PlayerCoins", PlayerPrefs.GetInt("PlayerCoins", 0) + coins);
    }
}

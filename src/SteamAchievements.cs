/*
 * Unlocks achievements through the Steamworks API. Each method marks one fixed achievement ID and
 * then uploads the stats. Every method returns without doing anything unless SteamManager reports
 * that it initialized.
 */
using UnityEngine;

public class SteamAchievements : MonoBehaviour
{


    public void Ach1()//win the game
    {
        if (!SteamManager.Initialized) { return; }
        // SetAchievement changes only the local stats, and StoreStats sends them to the server.
        // That is why each method calls both, in this order.
        Steamworks.SteamUserStats.SetAchievement("ACH_WIN_THE_GAME");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach2()
    {
        if (!SteamManager.Initialized) { return; }   
        Steamworks.SteamUserStats.SetAchievement("ACH_SHELLEBRATION");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach3()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_FROM_THE_BEGINNING");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach4()
    {
        if (!SteamManager.Initialized) { return; }
        // Every method below follows the same guard, set and store pattern; only the achievement
        // ID differs.
        Steamworks.SteamUserStats.SetAchievement("ACH_MORE_GOLF");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach5()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_JUNGLE");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach6()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_WONDERS");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach7()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_30MIN");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach8()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_TMNP");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach9()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_COLOSSEUM");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach10()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_CAT");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach11()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_HALLOWEEN");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach12()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_CHRISTMAS");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach13()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_LOTR");
        Steamworks.SteamUserStats.StoreStats();
    }

    public void Ach14()
    {
        if (!SteamManager.Initialized) { return; }
        Steamworks.SteamUserStats.SetAchievement("ACH_VALENTINE");
        Steamworks.SteamUserStats.StoreStats();
    }
}

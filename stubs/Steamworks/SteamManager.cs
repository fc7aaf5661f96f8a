// Stand-in for SteamManager, the helper script that Steamworks.NET users copy into their game
// (global namespace). The stand-in Steam client always runs, so Initialized is true once a
// SteamManager component has woken. Reset by Host.Reset().
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    static bool initialized;

    static SteamManager()
    {
        Host.Resetting += () => initialized = false;
    }

    public static bool Initialized
    {
        get { return initialized; }
    }

    void Awake()
    {
        initialized = true;
    }
}

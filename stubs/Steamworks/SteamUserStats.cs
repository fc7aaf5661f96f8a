// Stand-in for Steamworks.NET's SteamUserStats (the Steam achievement API): the stand-in Steam
// client keeps achievements in memory. SetAchievement marks one as set; StoreStats stores what was
// set. IsStored lets a test read what was stored. Cleared on Host.Reset().
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> set = new HashSet<string>();
        static readonly HashSet<string> stored = new HashSet<string>();

        static SteamUserStats()
        {
            Host.Resetting += Clear;
        }

        public static bool SetAchievement(string pchName)
        {
            set.Add(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            stored.UnionWith(set);
            return true;
        }

        /// <summary>For tests: whether the achievement has been set and then stored.</summary>
        public static bool IsStored(string name)
        {
            return stored.Contains(name);
        }

        static void Clear()
        {
            set.Clear();
            stored.Clear();
        }
    }
}

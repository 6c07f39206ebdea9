// Stand-in for Steamworks.NET and its SteamManager script: a platform service that is not here.
// SteamManager.Initialized is always false (no Steam client); SteamUserStats only records what it is given.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        public static readonly List<string> Achievements = new List<string>();

        public static bool SetAchievement(string pchName)
        {
            Achievements.Add(pchName);
            return true;
        }

        public static bool StoreStats() => true;
    }
}

public class SteamManager : MonoBehaviour
{
    public static bool Initialized => false;
}

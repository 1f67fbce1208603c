// Stand-ins for the ad, leaderboard and tracking services: each prints what it was asked to do.
using System;
using UnityEngine;

public class AdsManager
{
    public static AdsManager instance = new AdsManager();

    public void ShowInterstitial()
    {
        Console.WriteLine("Ad: interstitial");
    }

    public void ShowPopupStartapp()
    {
        Console.WriteLine("Ad: popup");
    }
}

public class LDManager
{
    public static LDManager Instance = new LDManager();

    public void GC_ReportHighScoreMode1()
    {
        Console.WriteLine("Leaderboard: best score " + PlayerPrefs.GetInt("score", 0));
    }
}

public enum LOG_TYPE { TRACKING }

public class API_WebGame
{
    public static API_WebGame Instance = new API_WebGame();

    public void PUT_LOG(string message, LOG_TYPE type, string data)
    {
        Console.WriteLine("Log " + type + ": " + message + data);
    }
}

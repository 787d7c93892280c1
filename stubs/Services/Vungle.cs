// Plain stand-in for the Vungle video ad plugin (an ad service, not rebuilt): an ad is available after
// init; playAd prints and raises onAdFinishedEvent.
using System;
using UnityEngine;

public static class Vungle
{
    private static bool available;

    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string appId)
    {
        available = true;
    }

    public static bool isAdvertAvailable()
    {
        return available;
    }

    public static void playAd(bool incentivized, string user, int orientation)
    {
        Debug.Log("Vungle playAd");
        if (onAdFinishedEvent != null)
        {
            onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true });
        }
    }
}

// Plain stand-in for the TalkingData game analytics SDK (an outside service, not rebuilt): prints.
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("TalkingData start " + appId + " " + channelId);
    }
}

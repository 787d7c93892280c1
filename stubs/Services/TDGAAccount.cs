// Plain stand-in for TalkingData's TDGAAccount (an outside service, not rebuilt): prints.
using UnityEngine;

public class TDGAAccount
{
    public static void SetAccount(string accountId)
    {
        Debug.Log("TalkingData account " + accountId);
    }
}

/*
 * Holds string constants for GameObject tags, the hand prefab names and PlayerPrefs keys. Several
 * of these are also written as literals in the game scripts, so the two must match.
 */
using UnityEngine;

public class TagName
{
    public const string Paper = "Paper";
    public const string PaperHand = "PaperHand";

    public const string Scissors = "Scissors";
    public const string ScissorsHand = "ScissorsHand";

    public const string Rock = "Rock";
    public const string RockHand = "RockHand";


    //PlayerPrefs Key标签
    public const string MusicVolume = "MusicVolume";
    public const string HighScroes = "HighScroes";
    public const string Scroes = "Scroes";
    public const string ShowedAd = "ShowedAd";
    public const string NumOfGame = "NumOfGame";

    public const string RefreshRecordDate = "RefreshRecordDate";
}

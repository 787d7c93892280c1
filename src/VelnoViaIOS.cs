/*
 * Binds to native functions linked into the iOS player through the __Internal import, and forwards
 * init, ads, rating, country and sharing to them. The logging functions return a string that is
 * used as a URL and requested through VelnoVia's coroutine. The device id is not overridden and
 * comes from the base class.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class VelnoViaIOS : VelnoViaAbstract
{

    [DllImport("__Internal")]
    private static extern string pgGetAdsConfUrl();

    [DllImport("__Internal")]
    private static extern string pgGetDeviceId();

    [DllImport("__Internal")]
    private static extern void velnoViaInit(string appKey, string gameId, string ssId, string gameVersion, string sdkGoName);
    [DllImport("__Internal")]
    private static extern string pgLogLogin(string deviceId, string macAddress, string model, string resolution, string osVersion, string network);
    [DllImport("__Internal")]
    private static extern string pgLogGameOver(string deviceId, string score, string maxScore, string process, string gameData);
    [DllImport("__Internal")]
    private static extern void pgShowAds(string adsUrl, string jumpUrl);

    [DllImport("__Internal")]
    private static extern void pgShowEvaluate(string title, string message, string sureMsg, string nextMsg, string noMsg);

    [DllImport("__Internal")]
    private static extern void pgJumpEvaluate(string appId);
    [DllImport("__Internal")]
    private static extern string pgGetCountryCode();
    [DllImport("__Internal")]
    private static extern string velnoViaShare(string shareMsg, string shareUrl, string shareImgUrl);
    public override void VelnoViaInit(string appKey, string gameId, string ssId, string gameVersion, string sdkGoName)
    {
        velnoViaInit(appKey, gameId, ssId, gameVersion, sdkGoName);
    }
    public override void PGLogLogin()
    {

        string deviceId = this.PGGetDeviceId();
        string macAddress = this.PGGetMacAddress();
        string model = SystemInfo.deviceModel;
        string resolution = Screen.width + "*" + Screen.height;
        string osVersion = SystemInfo.operatingSystem;
        // Same rule as Android: only a LAN connection counts as local_network.
        string network = (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) ? "local_network" :
            "mobile_network";
        // The string returned by the native call is used as a request URL; LogFunc issues it and
        // ignores the response.
        LogFunc(pgLogLogin(deviceId, macAddress, model, resolution, osVersion, network));
    }

    public override void PGLogGameOver(string score, string maxScore, string process, string gameData)
    {
        string deviceId = this.PGGetDeviceId();
        LogFunc(pgLogGameOver(deviceId, score, maxScore, process, gameData));
    }

    public override string PGGetAdsConfVersionUrl()
    {
        return "https://ads.britetia.com/json/version.txt";
    }

    public override string PGGetAdsConfUrl()
    {
        return "https://ads.britetia.com/json/ios_config.txt";
    }

    public override void PGShowAds(string adsUrl, string jumpUrl)
    {
        pgShowAds(adsUrl, jumpUrl);
    }


    /// <summary>
    /// A fixed string; no MAC address is read on iOS.
    /// </summary>
    public override string PGGetMacAddress()
    {

        return "ios no mac";
    }

    public override void PGShowEvaluate(string title, string message, string sureMsg, string nextMsg, string noMsg)
    {
        pgShowEvaluate(title, message, sureMsg, nextMsg, noMsg);
    }

    #region
    /// <summary>
    /// Goes through sdkInstance, which creates the SDK object if it does not exist yet.
    /// </summary>
    static void LogFunc(string url)
    {
        VelnoVia.sdkInstance.RequestUrl(url);
    }
    #endregion

    public override void JumpEvaluate(string appId)
    {
        pgJumpEvaluate(appId);
    }

    public override string GetChannelId()
    {
        return "ios";
    }

    /// <summary>
    /// Unlike the base class, asks native code for the code instead of using the system language.
    /// </summary>
    public override string PGGetCountryCode()
    {

        return pgGetCountryCode();
    }

    public override void PGShareMessage(string shareMsg, string shareUrl, string shareImgPath)
    {
        velnoViaShare(shareMsg, shareUrl, shareImgPath);
    }
}

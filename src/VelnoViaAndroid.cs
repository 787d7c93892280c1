/*
 * Bridges to Java classes through JNI. VelnoViaInit looks up the SDK class and Unity's current
 * activity and passes them, with the game's keys, to the Java init; later calls reuse that class
 * and activity. Most calls check that init has run and silently skip otherwise, and the ads class
 * is looked up on first use.
 */
using UnityEngine;

public class VelnoViaAndroid : VelnoViaAbstract
{
    private AndroidJavaClass agent;
    private AndroidJavaClass adsAgent;
    private AndroidJavaClass unityClass;
    private AndroidJavaObject unityActivity;

    private string JAVA_CLASS = "com.a300zj.velnovia.pgunityactivity";
    private string ADS_CLASS = "com.a300zj.velnovia.pgadsactivity";
    private string UNITY_CLASS = "com.unity3d.player.UnityPlayer";
    private string clientType = "android";

    /// <summary>
    /// The Java classes are created once, but the current activity is fetched again on every call.
    /// </summary>
    public override void VelnoViaInit(string appKey, string gameId, string ssId, string gameVersion,string sdkGoName)
    {
        if (agent == null)
        {
            agent = new AndroidJavaClass(JAVA_CLASS);
            unityClass = new AndroidJavaClass(UNITY_CLASS);
        }
        unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        agent.CallStatic("init", unityActivity, appKey, gameId, gameVersion, ssId, clientType, sdkGoName);

    }

    public override void PGLogLogin()
    {
        string deviceId = this.PGGetDeviceId();
        string macAddress = this.PGGetMacAddress();
        string model = SystemInfo.deviceModel;
        // Example: a 1080 by 1920 screen gives "1080*1920".
        string resolution = Screen.width + "*" + Screen.height;
        string osVersion = SystemInfo.operatingSystem;
        // Only a LAN connection is reported as local_network; anything else, including no
        // connection, is reported as mobile_network.
        string network = (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) ? "local_network" :
            "mobile_network";


        if (agent != null)
        {
            agent.CallStatic("logLogin", deviceId, macAddress, model, resolution, osVersion, network);
        }

    }

    public override void PGLogGameOver(string score, string maxScore, string process, string gameData)
    {
        string deviceId = PGGetDeviceId();

        if (agent != null)
        {
            agent.CallStatic("logGameOver", deviceId, score, maxScore, process, gameData);
        }
    }

    public override string PGGetAdsConfVersionUrl()
    {

        return "https://ads.britetia.com/json/version.txt";
    }

    public override string PGGetAdsConfUrl()
    {

        return "https://ads.britetia.com/json/android_config.txt";
    }

    public override void PGShowAds(string adsUrl, string jumpUrl)
    {
        if (agent != null)
        {
            if (adsAgent == null)
            {
                adsAgent = new AndroidJavaClass(ADS_CLASS);
            }
            adsAgent.CallStatic("showAds", unityActivity, adsUrl, jumpUrl);
        }

    }

    /// <summary>
    /// Returns "no mac" before init or when Java returns an empty string.
    /// </summary>
    public override string PGGetMacAddress()
    {
        string macAddress = string.Empty;
        if (agent != null)
        {
            macAddress = agent.CallStatic<string>("getMacAddress", unityActivity);
        }
        if (macAddress == string.Empty)
        {
            return "no mac";
        }
        return macAddress;
    }

    public override void PGShowFloatMsg(string msgText)
    {
        if (agent != null)
        {
            agent.CallStatic("showToastMsg", unityActivity, msgText);
        }
    }

    /// <summary>
    /// Uses agent without a null check, so VelnoViaInit must run first.
    /// </summary>
    public override void PGShareMessage(string shareMsg, string shareUrl, string shareImgPath)
    {
        agent.CallStatic("shareMsg", unityActivity, "share", shareMsg, shareUrl, shareImgPath);
    }

    /// <summary>
    /// Also uses agent without a null check, so VelnoViaInit must run first.
    /// </summary>
    public override void SetDebug(bool isDeug)
    {
        if (isDeug)
        {
            agent.CallStatic("DebugOn");
        }
        else
        {
            agent.CallStatic("DebugOff");
        }
    }

    public override string GetChannelId()
    {
        return clientType;
    }

    /// <summary>
    /// Before init, falls back to the language-based code from the base class.
    /// </summary>
    public override string PGGetCountryCode()
    {
        if (agent != null)
        {
            return agent.CallStatic<string>("getCountryCode", unityActivity);
        }
        else
        {
            return base.PGGetCountryCode();
        }
    }










}

/*
 * Declares the backend contract that VelnoVia calls into. Each platform must supply init, login
 * and game-over logging, local ads, the MAC address and both config URLs. Toast, rating, sharing,
 * debug and jump methods default to doing nothing, while device id and country code have portable
 * defaults that subclasses may replace.
 */
using UnityEngine;

public abstract class VelnoViaAbstract
{
    public virtual string PGGetDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;


    }

    public abstract void VelnoViaInit(string appKey, string gameId, string ssId, string gameVersion, string sdkGoName);
    /// <summary>
    /// 上传用户登录
    /// </summary>
    public abstract void PGLogLogin();

    /// <summary>
    /// 游戏结束
    /// </summary>
    public abstract void PGLogGameOver(string score, string maxScore, string process, string gameData);


    public abstract void PGShowAds(string adsUrl, string jumpUrl);

    public abstract string PGGetMacAddress();


    public virtual void PGShowFloatMsg(string msgText)
    {

    }

    public abstract string PGGetAdsConfVersionUrl();
    public abstract string PGGetAdsConfUrl();

    public virtual void PGShowEvaluate(string title,string message,string sureMsg,string nextMsg,string noMsg)
    {

    }

    public virtual void PGShareMessage(string shareMsg, string shareUrl, string shareImgPath)
    {

    }

    public virtual void SetDebug(bool isDeug)
    {

    }

    public virtual void JumpEvaluate(string appId)
    {

    }

    public virtual string GetChannelId()
    {
        return "default_channel";
    }


    /// <summary>
    /// Derives the code from the system language: Chinese and ChineseSimplified give "CN", and any
    /// other language, including ChineseTraditional, gives "US".
    /// </summary>
    public virtual string PGGetCountryCode()
    {

        var systenLanguage = Application.systemLanguage;
        switch (systenLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
                return "CN";
            default:
                return "US";


        }

    }

}

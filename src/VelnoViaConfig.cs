using UnityEngine;

/// <summary>
/// Compile-time settings. gameId and channelId must match the game_id and channel_id values in the
/// remote config, because ParseJsonData looks entries up by them.
/// </summary>
public static class VelnoViaConfig
{

    /// <summary>
    /// 游戏渠道唯一
    /// </summary>
	public const string appKey = "YOUR_APP_KEY";
    /// <summary>
    /// 游戏id
    /// </summary>
    public const string gameId = "1003";
    /// <summary>
    /// 包代码（游戏代号），用于对比，看是否有新游戏出现，目前用的GameId
    /// </summary>
    public const string ssId = "1003";

    /// <summary>
    /// talkinData统计用到的AppId
    /// </summary>
    public const string talkingDataAppId = "YOUR_TALKINGDATA_APP_ID";

    /// <summary>
    /// ShareSdkAppKey
    /// </summary>
    public const string shareSdkAppKey = "YOUR_SHARESDK_APP_KEY";


    /// <summary>
    /// sdk分享地址(备用，后台可修改)
    /// </summary>
    public const string shareUrl = "http://www.britetia.com/roshambo/index.php";
    /// <summary>
    /// sdk的图标地址，需要根据gameId
    /// </summary>
    public const string iconUrl = "http://res.britetia.com/icons/1003.png";
    /// <summary>
    /// 国内渠道id
    /// </summary>
    public const int channelId = 0;
    
    /// <summary>
    /// Channel 0 is also the fallback key when a listed game has no entry for this channel.
    /// </summary>
    public const string channelName = "default";

    #region 应用的admob广告配置
    /// <summary>
    /// admob页面广告ID
    /// </summary>
    public const string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    /// <summary>
    /// admob插入页面broad，
    /// </summary>
    public const string admobPageId = "YOUR_ADMOB_PAGE_ID";

    public const string admobVedioId = "YOUR_VIDEO_AD_ID";

    /// <summary>
    /// 当前包版本
    /// </summary>
    public static string buildVersion = "1.0.0";
    #endregion


}

/// <summary>
/// Plain data holders for the SDK: a cross-promoted game, this game's remote switches, one local ad
/// row, and the saved state that VelnoVia writes as JSON. Every feature flag starts false, so a
/// missing or closed config leaves features off.
/// </summary>
public class VelnoViaGameInfo
{
    public string gameId = "100";
    public string name = "AlleLix";
    public string icon = string.Empty;
    public string desc = string.Empty;
    public string downloadUrl = string.Empty;

}

public class VelnoViaGameConfig
{
    public int startUpShowTimes = 0;
    public int channelId = 0;
    public bool isEvaluate = false;
    public bool isShowAds = false;
    public bool isPageAds = false;
    public bool isVedioAds = false;
    public bool isLocalAds = false;
    public bool isStartUpAds = false;
    public bool isShare = false;
    public bool isDisplay = false;
    public string iconUrl = string.Empty;
    public string channelName = "default";
    /// <summary>
    /// The value "0" makes GetAdsConf pick a random ad row.
    /// </summary>
    public string adsId = "0";
    public string appId = "0";
}

public class VelnoViaAdsConfig
{
    public string adsId = "0";
    public string picUrl = string.Empty;
    public string jumpUrl = string.Empty;
    public string gameId = string.Empty;
}

public class VelnoViaSaveData
{
    public int adsShowTimes = 0;
    public int adsShowDay = 0;
    /// <summary>
    /// 0 means unanswered, 1 means yes and 2 means no, as set by Evaluate.
    /// </summary>
    public int evaluateInfo = 0;
    public string shareUrl = string.Empty;
    public string iconUrl = string.Empty;

    /// <summary>
    /// Seeds the links from VelnoViaConfig so they hold even when there is no save file.
    /// </summary>
    public VelnoViaSaveData()
    {
        this.shareUrl = VelnoViaConfig.shareUrl;
        this.iconUrl = VelnoViaConfig.iconUrl;
    }
}

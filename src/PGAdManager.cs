/*
 * Wraps two ad providers behind VelnoViaAdsType. PageAds map to an AdMob interstitial and VedioAds
 * to a Vungle video. Each check combines the matching gameConfig flag from the VelnoVia SDK with
 * the provider's readiness. LocalAds and StartUpAds report not loaded, fail to load and show
 * nothing. The constructor initialises both SDKs, so it must run before any other call, and every
 * shown ad requests the next one.
 */
using System;
using UnityEngine;

/// <summary>
/// 广告管理器
/// </summary>
public class PGAdManager
{
    private admob.Admob ad;

    private bool isPageAdLoaded;
    private bool isVedioAdLoaded;

    public PGAdManager()
    {
        // AdMob is set up with a banner and an interstitial unit, and Vungle with its app id.
        ad = admob.Admob.Instance();
        // admob ad id
        ad.initAdmob("YOUR_ADMOB_BANNER_ID",
                     "YOUR_ADMOB_INTERSTITIAL_ID");

        // vungle ad id
        Vungle.init("YOUR_VUNGLE_APP_ID");
        string[] keywords = new string[] { "game" };
        ad.setKeywords(keywords);
    }

    /// <summary>
    /// Read on each access rather than cached, so config changes apply to the next call.
    /// </summary>
    private VelnoViaGameConfig gameConf
    {
        get { return VelnoVia.sdkInstance.gameConfig; }
    }

    /// <summary>
    /// 当前广告是否加载完成，可展示
    /// </summary>
    /// <returns></returns>
    public bool IsAdLoaded(VelnoViaAdsType adType)
    {
        switch (adType)
        {
            case VelnoViaAdsType.PageAds:
                // Both the config switch and provider readiness must hold.
                return gameConf.isPageAds && ad.isInterstitialReady();

            case VelnoViaAdsType.VedioAds:
                return gameConf.isVedioAds && Vungle.isAdvertAvailable();

            case VelnoViaAdsType.LocalAds:
                return false;

            case VelnoViaAdsType.StartUpAds:
                return false;

            default:
                return false;
        }
    }

    /// <summary>
    /// 加载广告
    /// </summary>
    public bool LoadAd(VelnoViaAdsType adType)
    {
        switch (adType)
        {
            case VelnoViaAdsType.PageAds:
                if (!gameConf.isPageAds)
                {
                    return false;
                }
                // Returns true once the request is made, before the interstitial has actually
                // loaded.
                ad.loadInterstitial();
                return true;

            case VelnoViaAdsType.VedioAds:
                // Video needs no manual load, so true only means video ads are enabled.
                if (!gameConf.isVedioAds)
                {
                    return false;
                }
                // 不需要手动加载
                return true;

            case VelnoViaAdsType.LocalAds:
                return false;

            case VelnoViaAdsType.StartUpAds:
                return false;

            default:
                return false;
        }
    }

    /// <summary>
    /// 播放广告
    /// </summary>
    public void ShowAd(VelnoViaAdsType adType, string adsUrl = "",
        string jumpUrl = "")
    {
        switch (adType)
        {
            case VelnoViaAdsType.PageAds:
                if (gameConf.isPageAds && ad.isInterstitialReady())
                {
                    ad.showInterstitial();
                    // Queues the next interstitial right after showing this one.
                    LoadAd(VelnoViaAdsType.PageAds);
                }
                break;

            case VelnoViaAdsType.VedioAds:
                if (gameConf.isVedioAds && Vungle.isAdvertAvailable())
                {
                    Vungle.playAd(false, string.Empty, 6);
                    LoadAd(VelnoViaAdsType.VedioAds);
                }
                break;

            case VelnoViaAdsType.LocalAds:
                // Local ads show nothing in either branch; empty URLs just return early.
                if (adsUrl == string.Empty || jumpUrl == string.Empty)
                {
                    return;
                }
                break;
            case VelnoViaAdsType.StartUpAds:
                
                return;

            default:
                break;
        }
    }

    /// <summary>
    /// 视屏广告播放完毕回调
    /// </summary>
    /// <param name="finishAction"></param>
    public void AdFinishedEvent(Action<AdFinishedEventArgs> finishAction)
    {
        // Handlers add up with each call, since nothing here removes them.
        Vungle.onAdFinishedEvent += finishAction;
    }

    /// <summary>
    /// 游戏启动时加载广告
    /// </summary>
    public void GameStartLoadAd()
    {
        // Requests both enabled ad types at game start.
        this.LoadAd(VelnoViaAdsType.PageAds);
        this.LoadAd(VelnoViaAdsType.VedioAds);
    }

}

/// <summary>
/// Five ad kinds numbered 1 through 5, so the default value 0 names none of them.
/// </summary>
public enum VelnoViaAdsType
{
    PageAds = 1,
    VedioAds,
    StartUpAds,
    LocalAds,
    BannerAds,
}

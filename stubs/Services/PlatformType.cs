// Plain stand-in for ShareSDK's PlatformType enum (the members the game names).
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChatMoments,
        WeChat,
        QZone,
        SinaWeibo,
        TencentWeibo,
        CopyUrl,
        Instagram,
        Twitter
    }
}

// Plain stand-ins for ShareSDK's PlatformType and ContentType enums (the members the game names).
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        SinaWeibo = 1,
        TencentWeibo = 2,
        QZone = 6,
        Instagram = 15,
        WeChat = 22,
        WeChatMoments = 23,
        Twitter = 11,
        CopyUrl = 21
    }

    public enum ContentType
    {
        Auto = 0,
        Text = 1,
        Image = 2,
        Webpage = 4
    }
}

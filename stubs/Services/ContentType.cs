// Plain stand-in for ShareSDK's ContentType enum (the members the game names).
namespace cn.sharesdk.unity3d
{
    public enum ContentType
    {
        Webpage,
        Image
    }
}

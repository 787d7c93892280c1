// Plain stand-in for ShareSDK's ContentType enum.
namespace cn.sharesdk.unity3d
{
        Webpage,
        Image
    }
}

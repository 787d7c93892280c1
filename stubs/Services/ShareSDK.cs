// Plain stand-in for ShareSDK's Unity component (a sharing service, not rebuilt): prints what it was asked.
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public class ShareSDK : MonoBehaviour
    {
        public void ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            Debug.Log("ShareSDK ShowPlatformList " + string.Join(",", platforms) + ": " + content);
        }
    }
}

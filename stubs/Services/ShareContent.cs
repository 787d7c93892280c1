// Plain stand-in for ShareSDK's ShareContent: keeps what was set, to be printed by the ShareSDK stand-in.
using System.Collections.Generic;
using System.Linq;

namespace cn.sharesdk.unity3d
{
    public class ShareContent
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public void SetText(string text) { fields["text"] = text; }
        public void SetTitle(string title) { fields["title"] = title; }
        public void SetUrl(string url) { fields["url"] = url; }
        public void SetSite(string site) { fields["site"] = site; }
        public void SetSiteUrl(string siteUrl) { fields["siteUrl"] = siteUrl; }
        public void SetImagePath(string imagePath) { fields["imagePath"] = imagePath; }
        public void SetShareType(int shareType) { fields["shareType"] = (ContentType)shareType; }

        public override string ToString()
        {
            return string.Join(" ", fields.Select(f => f.Key + "=" + f.Value));
        }
    }
}

// Stand-in for UnityEngine.WWW: a real GET through System.Net.Http, through the http_proxy that the
// environment names.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private readonly HttpClient client;
        private readonly Task<string> request;

        public WWW(string url)
        {
            this.url = url;
            var proxy = Environment.GetEnvironmentVariable("http_proxy");
            var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy)
            {
                handler.Proxy = new WebProxy(proxy);
            }
            client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            request = client.GetStringAsync(url);
        }

        public string url { get; private set; }

        public bool isDone { get { return request.IsCompleted; } }

        public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }

        public string error
        {
            get { return request.IsFaulted ? request.Exception.GetBaseException().Message : (request.IsCanceled ? "timeout" : null); }
        }

        public void Dispose()
        {
            client.Dispose();
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}

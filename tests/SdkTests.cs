/*
 * Tests the VelnoVia SDK wrapper: the config address per platform, the default bridge logs,
 * parsing of the remote config, closed versions, start-up, page and video ads, sharing, the QR
 * code and device queries. The remote config is served by ConfigServer, a loopback TCP server that
 * requests reach through the http_proxy variable; it answers "42" for version.txt and the config
 * JSON for anything else. StartWith restarts the player while the server runs and waits in real
 * time until appId is no longer "0", then checks that the config was requested with that version.
 * Config fills the placeholder words in CONFIG so each test can vary them. Saved SDK data carries
 * over between StartWith calls until Fresh deletes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using static TestGame;

public class SdkTests
{
    /// <summary>
    /// Game 1003 is the game under test, with every switch on. Entry 1004 has a download address,
    /// and 1005 has a description but no config entry; the tests expect only 1004 among the other
    /// games. The uppercase words CLOSE, STARTUP, ADS and PIC are placeholders.
    /// </summary>
    private const string CONFIG = @"{""game_config"":[
        {""game_id"":""1003"",""channel_id"":0,""app_id"":""app1003"",""close_versions"":[CLOSE],""is_evaluate"":1,
         ""is_show_ads"":1,""is_display"":1,""is_vedio_ads"":1,""is_page_ads"":1,""is_start_up_ads"":STARTUP,""is_share"":1,
         ""is_local_ads"":1,""share_url"":""http://share.test/1003"",""display_list"":[""1004"",""1005""]},
        {""game_id"":""1004"",""channel_id"":0,""download_url"":""http://download.test/1004""}],
      ""game_desc"":[{""game_id"":""1003"",""language"":0,""icon"":""http://icon.test/1003.png""},
        {""game_id"":""1004"",""language"":0,""name"":""Other game"",""desc"":""more"",""icon"":""http://icon.test/1004.png""},
        {""game_id"":""1005"",""language"":0,""name"":""No config""}],
      ""startup_config"":[{""game_id"":""1003"",""ads_id"":""ADS"",""startup_ads"":2}],
      ""ads_config"":[{""game_id"":""1003"",""ads_id"":""7"",""jump_url"":""http://jump.test"",""pic_url"":""PIC""}]}";

    /// <summary>
    /// Replace is case-sensitive, so lowercase keys such as "pic_url" or "startup_ads" are
    /// untouched. With the default adsId of "7", the start-up entry points at the single ads_config
    /// entry; "9" breaks that link.
    /// </summary>
    private static string Config(string close = "", string startup = "1", string adsId = "7", string pic = "http://ads.test/7.png")
    {
        return CONFIG.Replace("CLOSE", close).Replace("STARTUP", startup).Replace("ADS", adsId).Replace("PIC", pic);
    }

    /// <summary>Serves the version and the config on 127.0.0.1, reached through http_proxy.</summary>
    private sealed class ConfigServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which the constructor writes into http_proxy.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Filled by the serving thread, which takes a lock on the list for each addition.
        /// </summary>
        public readonly List<string> Requests = new List<string>();

        public ConfigServer(string config)
        {
            listener.Start();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            new Thread(() => Serve(config)) { IsBackground = true }.Start();
        }

        private void Serve(string config)
        {
            // Each connection gets exactly one response and is then closed. Stopping the listener
            // in Dispose makes AcceptTcpClient throw a SocketException, which ends this background
            // thread quietly.
            try
            {
                while (true)
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream);
                        // Through a proxy the request line carries the whole URL, so the Contains
                        // checks below can match on file names.
                        var request = reader.ReadLine();
                        // Skips the header lines up to the blank line that ends the request.
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                        }
                        lock (Requests)
                        {
                            Requests.Add(request);
                        }
                        var body = Encoding.UTF8.GetBytes(request.Contains("version.txt") ? "42" : config);
                        stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                        stream.Write(body);
                    }
                }
            }
            catch (SocketException)
            {
            }
        }

        public void Dispose()
        {
            listener.Stop();
            // Clears the proxy so later requests no longer go to the stopped port.
            Environment.SetEnvironmentVariable("http_proxy", null);
        }
    }

    /// <summary>A new start of the SDK that downloads this config; what was saved before stays.</summary>
    private static VelnoVia StartWith(string config)
    {
        // Starts a new SDK instance while files saved earlier stay in place.
        Player.Reset();
        using (var server = new ConfigServer(config))
        {
            var sdk = VelnoVia.sdkInstance;
            // realTime makes each frame also sleep, giving the download real time to finish.
            Assert.True(RunUntil(() => sdk.gameConfig.appId != "0", 10f, true));
            Assert.Contains(server.Requests, r => r.Contains("json_config.txt?v=42"));
            return sdk;
        }
    }

    [Fact]
    public void BridgeFollowsThePlatformDefaultLogsAndSavedDataSurviveANewStart()
    {
        Fresh();
        Player.platform = RuntimePlatform.IPhonePlayer;
        // iPhone and Android each get their own HTTPS config file, and after a reset any other
        // platform gets the generic JSON file.
        Assert.Equal("https://ads.britetia.com/json/ios_config.txt", VelnoVia.GetAdsConfUrl());
        Player.Reset();
        Player.platform = RuntimePlatform.Android;
        Assert.Equal("https://ads.britetia.com/json/android_config.txt", VelnoVia.GetAdsConfUrl());
        Player.Reset();
        Assert.Equal("http://ads.britetia.com/json/json_config.txt", VelnoVia.GetAdsConfUrl());

        // Without a downloaded config, the bridge calls only print their default messages.
        string log = Output(() =>
        {
            VelnoVia.OnStart();
            VelnoVia.LogLogin();
            VelnoVia.LogGameOver("1", "2", "3", "[]");
        });
        Assert.Contains("default sdk no init", log);
        Assert.Contains("default no Log Login", log);
        Assert.Contains("default no Log GameOver", log);

        // Evaluate stores 2 for "no" and 1 for "yes", and the value survives a new start.
        VelnoVia.sdkInstance.Evaluate("no");
        Player.Reset();
        Assert.Equal(2, VelnoVia.sdkInstance.sdkSaveData.evaluateInfo);
        VelnoVia.sdkInstance.Evaluate("yes");
        Player.Reset();
        Assert.Equal(1, VelnoVia.sdkInstance.sdkSaveData.evaluateInfo);
    }

    [Fact]
    public void RemoteConfigFillsGameConfigOtherGamesAndShareAddresses()
    {
        Fresh();
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        var sdk = StartWith(Config());

        Assert.True(sdk.gameConfig.isShare && sdk.gameConfig.isPageAds && sdk.gameConfig.isVedioAds && sdk.gameConfig.isEvaluate);
        Assert.Equal("app1003", sdk.gameConfig.appId);
        Assert.Equal("http://share.test/1003", sdk.sdkSaveData.shareUrl);
        Assert.Equal("http://icon.test/1003.png", sdk.sdkSaveData.iconUrl);
        var game = Assert.Single(VelnoVia.GetVelnoViaGames());
        Assert.Equal("1004", game.gameId);
        Assert.Equal("Other game", game.name);
        Assert.Equal("http://download.test/1004", game.downloadUrl);

        // Renaming both keys removes the start-up and ads entries, and ShowStartUpAds then answers
        // 2.
        Assert.Equal(2, StartWith(Config().Replace("startup_config", "other").Replace("ads_config", "others")).ShowStartUpAds());
    }

    [Fact]
    public void ClosedVersionSwitchesEverythingOffAndAFailedDownloadIsLogged()
    {
        Fresh();
        // With "1.0.0" in close_versions, the SDK turns sharing and ads off and lists no other
        // games.
        var sdk = StartWith(Config(close: "\"1.0.0\""));
        Assert.False(sdk.gameConfig.isShare || sdk.gameConfig.isPageAds || sdk.gameConfig.isStartUpAds);
        Assert.Empty(VelnoVia.GetVelnoViaGames());
        Assert.False(VelnoVia.IsAdLoaded(VelnoViaAdsType.PageAds));

        Fresh();
        // Starting and then stopping a listener yields a port nobody answers, so the download
        // fails.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
        closed.Stop();
        // The condition only serves to run one second in real time while the failure is logged.
        string log = Output(() => RunUntil(() => VelnoVia.sdkInstance == null, 1f, true));
        Environment.SetEnvironmentVariable("http_proxy", null);
        Assert.Contains("Load Json Data Error!", log);
        // After the failed download, appId keeps the value "0".
        Assert.Equal("0", VelnoVia.sdkInstance.gameConfig.appId);
    }

    [Fact]
    public void StartUpAdsAnswerByConfigAndCountShowsPerDay()
    {
        Fresh();
        // Without a config the answer is 1; with start-up ads off it is 2; with an ad id that has
        // no ads entry it is 3; with an empty picture address it is 4.
        Assert.Equal(1, VelnoVia.sdkInstance.ShowStartUpAds());
        Assert.Equal(2, StartWith(Config(startup: "0")).ShowStartUpAds());
        Assert.Equal(3, StartWith(Config(adsId: "9")).ShowStartUpAds());
        Assert.Equal(4, StartWith(Config(pic: "")).ShowStartUpAds());

        var sdk = StartWith(Config());
        // With the full config, the first two calls show the ad and return 0, and the third
        // returns 3. Another start on the same day still returns 3, so the count of shows is
        // saved.
        Assert.Contains("default no ads", Output(() => Assert.Equal(0, sdk.ShowStartUpAds())));
        Assert.Equal(0, sdk.ShowStartUpAds());
        Assert.Equal(3, sdk.ShowStartUpAds());
        Assert.Equal(3, StartWith(Config()).ShowStartUpAds());

        var save = Path.Combine(Application.persistentDataPath, "f38896b8789b2887");
        // Setting the saved adsShowDay to 0 makes it differ from today, so the count starts over
        // and 0 comes back.
        File.WriteAllText(save, File.ReadAllText(save).Replace("\"adsShowDay\":" + DateTime.Now.DayOfYear, "\"adsShowDay\":0"));
        Assert.Equal(0, StartWith(Config()).ShowStartUpAds());
    }

    [Fact]
    public void PageAndVideoAdsFollowTheConfigAndFinishActionsRun()
    {
        Fresh();
        Assert.False(VelnoVia.IsAdLoaded(VelnoViaAdsType.PageAds));
        Assert.False(VelnoVia.IsAdLoaded(VelnoViaAdsType.VedioAds));

        StartWith(Config());
        Assert.True(VelnoVia.IsAdLoaded(VelnoViaAdsType.PageAds));
        // Showing the page ad leaves it loaded for the next show.
        Assert.Contains("admob showInterstitial", Output(() => VelnoVia.ShowAd(VelnoViaAdsType.PageAds)));
        Assert.True(VelnoVia.IsAdLoaded(VelnoViaAdsType.PageAds));

        Assert.True(VelnoVia.IsAdLoaded(VelnoViaAdsType.VedioAds));
        int finished = 0;
        VelnoVia.AddAdFinishAction(() => finished++);
        // The finish action runs during ShowAd itself, exactly once here.
        VelnoVia.ShowAd(VelnoViaAdsType.VedioAds);
        Assert.Equal(1, finished);
        Assert.False(VelnoVia.IsAdLoaded(VelnoViaAdsType.StartUpAds));
    }

    [Fact]
    public void ShareReachesShareSdkOnlyWhenSwitchedOn()
    {
        Fresh();
        // Before a config arrives, ShareUrl prints nothing from the share library and ShareMessage
        // logs "Share Disable!". Afterwards they pass on the share address and the icon address.
        Assert.DoesNotContain("ShareSDK", Output(() => VelnoVia.ShareUrl("msg", "title")));
        Assert.Contains("Share Disable!", Output(() => VelnoVia.ShareMessage("msg", "title")));

        StartWith(Config());
        string log = Output(() => VelnoVia.ShareUrl("msg", "title"));
        Assert.Contains("ShareSDK ShowPlatformList", log);
        Assert.Contains("url=http://share.test/1003", log);
        Assert.Contains("imagePath=http://icon.test/1003.png", Output(() => VelnoVia.ShareMessage("msg", "title")));
    }

    [Fact]
    public void QrCodeReadsBackAsTheShareAddressWithWhiteCleared()
    {
        Fresh();
        var texture = VelnoVia.GenQrCode();
        Assert.Equal(256, texture.width);
        Assert.Equal(256, texture.height);
        var pixels = texture.GetPixels32();
        // White pixels are made transparent, so no opaque pixel has a red value of 255, and at
        // least one pixel is fully transparent.
        Assert.DoesNotContain(pixels, p => p.a == 255 && p.r == 255);
        Assert.Contains(pixels, p => p.a == 0);

        // Transparent pixels are turned back to white and the other pixels keep their red value as
        // the gray level, so ZXing can read the image as 8-bit grayscale and decode the share
        // address.
        var gray = pixels.Select(p => p.a == 0 ? (byte)255 : p.r).ToArray();
        var result = new ZXing.BarcodeReaderGeneric().Decode(new ZXing.RGBLuminanceSource(gray, 256, 256, ZXing.RGBLuminanceSource.BitmapFormat.Gray8));
        Assert.Equal(VelnoVia.sdkInstance.sdkSaveData.shareUrl, result.Text);
    }

    [Fact]
    public void DeviceQueriesAnswerOnTheDefaultBridge()
    {
        Fresh();
        // The default bridge answers with fixed values, and the toast and debug calls simply run.
        Assert.Equal("US", VelnoVia.GetCountryCode());
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, VelnoVia.GetDeviceId());
        Assert.Equal("no mac", VelnoVia.GetMacAddress());
        VelnoVia.ShowFloatMsg("toast");
        VelnoVia.SetDebug(true);
    }
}

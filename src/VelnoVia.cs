/*
 * Runs a single persistent SDK object. The object downloads a remote JSON configuration and
 * decides which features are switched on for this game and build: ads, sharing, the rating prompt
 * and the cross-promotion list. It forwards platform work to an Android, iOS or fallback backend
 * chosen when the object is created. Every static entry point goes through sdkInstance, so the
 * first call creates the object; Awake then loads saved values, and Start launches the two-step
 * download whose parse sets isInit and starts ad loading. Start-up ad counts, share links and the
 * rating answer live in one save object, read once in Awake and rewritten whole after each change.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using JsonFx.Json;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;
public class VelnoVia : MonoBehaviour
{

    /// <summary>
    /// Name given to the created GameObject; OnStart also passes it to the native init call.
    /// </summary>
    public const string sdkGoName = "VelnoViaGameObject";
    /// <summary>
    /// Set in Awake under Application.persistentDataPath; ReadSdkSave and SaveSdkData both depend
    /// on it, so it must be set before either runs.
    /// </summary>
    private string pgDataSavePath = string.Empty;
    /// <summary>
    /// 分享相关
    /// </summary>
    private static PlatformType[] shareList = new PlatformType[] {
            PlatformType.WeChatMoments, 
            PlatformType.WeChat, PlatformType.QZone,
            PlatformType.SinaWeibo, PlatformType.TencentWeibo,
            PlatformType.CopyUrl,PlatformType.Instagram,
            PlatformType.Twitter
        };

    /// <summary>
    /// Backing field for sdkInstance; stays null until the first access creates the object.
    /// </summary>
    private static VelnoVia _sdkInstance;

    /// <summary>
    /// Platform backend. Initialize assigns it only after AddComponent returns, and Unity runs
    /// Awake inside AddComponent on an active object, so Awake must not touch it.
    /// </summary>
    private VelnoViaAbstract sdkAbstract;
    /// <summary>
    /// Cross-promotion entries built by ParseJsonData; empty until the remote config has been
    /// parsed.
    /// </summary>
    private List<VelnoViaGameInfo> gameInfos;
    /// <summary>
    /// Holds every ads_config row, whatever its game_id; GetAdsConf chooses from this list.
    /// </summary>
    private List<VelnoViaAdsConfig> adsConfs;

    
    
    private VelnoViaSaveData _sdkSaveData;

    /// <summary>
    /// Set only at the end of ParseJsonData, so it stays false if the download fails or parsing
    /// throws; ShowStartUpAds returns 1 while it is false.
    /// </summary>
    private bool isInit = false;
    private PGAdManager pgAdmanager;

    private bool isPageAdLoaded = false;
    private bool isVedioAdLoaded = false;




    /// <summary>
    /// Returns the single instance and creates it on first use; since every static member below
    /// goes through here, calling any of them is enough to bring the SDK up.
    /// </summary>
    public static VelnoVia sdkInstance
    {
        get
        {
            if (_sdkInstance == null)
            {
                Initialize();
                return _sdkInstance;
            }
            return _sdkInstance;
        }
    }


    /// <summary>
    /// Builds the GameObject, attaches this component and picks the backend from
    /// Application.platform: Android and iPhone players get native backends, and every other
    /// platform, including the editor, gets VelnoViaDefault. DontDestroyOnLoad keeps the object,
    /// and with it the downloaded config and the share component, across scene loads.
    /// </summary>
    private static void Initialize()
    {
        var velnoviaObj = new GameObject(sdkGoName);
        _sdkInstance = velnoviaObj.AddComponent<VelnoVia>();
        var platform = Application.platform;
        switch (platform) //获取当前平台
        {
            case RuntimePlatform.Android:
                _sdkInstance.sdkAbstract = new VelnoViaAndroid();
                break;
            case RuntimePlatform.IPhonePlayer:
                _sdkInstance.sdkAbstract = new VelnoViaIOS();
                break;
            default:
                _sdkInstance.sdkAbstract = new VelnoViaDefault();
                break;

        }
        velnoviaObj.SetActive(true);
        DontDestroyOnLoad(velnoviaObj);
    }

    public VelnoViaSaveData sdkSaveData { get { return _sdkSaveData; } }

    public ShareSDK shareSdk;

    private VelnoViaGameConfig _gameConfig;

    public VelnoViaGameConfig gameConfig { get { return _gameConfig; } }


    /// <summary>
    /// Creates the empty containers and the save object before anything reads them. It then starts
    /// TalkingData with the device's unique identifier as the account and overlays saved values
    /// from disk, so the save data is ready before the remote config arrives.
    /// </summary>
    void Awake()
    {
        pgDataSavePath = Application.persistentDataPath + "/f38896b8789b2887";
        if (isInit == false)
        {
            gameInfos = new List<VelnoViaGameInfo>();
            adsConfs = new List<VelnoViaAdsConfig>();
            _gameConfig = new VelnoViaGameConfig();
            _sdkSaveData = new VelnoViaSaveData();
            this.pgAdmanager = new PGAdManager();
            // The ShareSDK component lives on the same persistent object and is used by ShareUrl
            // and ShareMessage.
            shareSdk = gameObject.AddComponent<ShareSDK>();
            TalkingDataGA.OnStart(VelnoViaConfig.talkingDataAppId, "default");
            TDGAAccount.SetAccount(SystemInfo.deviceUniqueIdentifier);

            //先初步读取时间信息
            this.ReadSdkSave();

        }
    }

    // Use this for initialization
    void Start()
    {
        if (isInit == false) //只加载第一次
        {

            // Start runs after Initialize has set sdkAbstract, which the download needs for its
            // URLs.
            StartCoroutine(LoadSdkJsonData());
        }
    }

    /// <summary>
    /// Called only from the end of ParseJsonData, so ads begin loading after the config flags are
    /// in place.
    /// </summary>
    void StartLoadAd()
    {
        this.pgAdmanager.GameStartLoadAd();

    }


    /// <summary>
    /// Copies the player's version into buildVersion before handing it to the native init.
    /// ParseJsonData compares the same value against close_versions, so OnStart must run before the
    /// config is parsed; otherwise the check sees the default "1.0.0".
    /// </summary>
    public static void OnStart()
    {
        VelnoViaConfig.buildVersion = Application.version;
        sdkInstance.sdkAbstract.VelnoViaInit(VelnoViaConfig.appKey,
                                            VelnoViaConfig.gameId,
                                            VelnoViaConfig.ssId,
                                            VelnoViaConfig.buildVersion,
                                            sdkGoName);

    }


    // Update is called once per frame
    void Update()
    {



    }

    /// <summary>
    /// Reads the JSON save file if it exists; no file leaves the constructor defaults. Saved URLs
    /// replace the defaults only when non-empty, so a blank entry keeps the configured link. Any
    /// exception is logged and swallowed, leaving whatever was assigned before it.
    /// </summary>
    void ReadSdkSave()
    {
        try
        {
            if (File.Exists(pgDataSavePath))
            {
                string sdkStr = File.ReadAllText(pgDataSavePath);
                var sdkData = (Dictionary<string, object>)JsonFx.Serialization.JsonReader.Deserialize(sdkStr);
                this._sdkSaveData.adsShowDay = VelnoViaUtil.ReadIntVal(sdkData, "adsShowDay");
                this._sdkSaveData.adsShowTimes = VelnoViaUtil.ReadIntVal(sdkData, "adsShowTimes");
                this._sdkSaveData.evaluateInfo = VelnoViaUtil.ReadIntVal(sdkData, "evaluateInfo");
                string shareUrl = VelnoViaUtil.ReadStrVal(sdkData, "shareUrl");
                string iconUrl = VelnoViaUtil.ReadStrVal(sdkData, "iconUrl");
                if (!string.IsNullOrEmpty(shareUrl))
                {
                    this._sdkSaveData.shareUrl = shareUrl;
                }
                if (!string.IsNullOrEmpty(iconUrl))
                {
                    this._sdkSaveData.iconUrl = iconUrl;
                }

            }

        }
        catch (Exception e)
        {
            PGDebugUtil.Log("Load Ads Time Error" + e.ToString());
        }
    }


    /// <summary>
    /// Makes two requests in sequence. The version file is fetched with a random query value so it
    /// is never served from a cache. The config is then fetched with that version text as its
    /// query, so a cached config is reused until the version changes. When the config request
    /// reports an error nothing is parsed, and isInit stays false.
    /// </summary>
    IEnumerator LoadSdkJsonData()
    {
        WWW versionW = new WWW(GetAdsVersionUrl() + "?v=" + UnityEngine.Random.value);
        yield return versionW;
        string loadUrl = GetAdsConfUrl() + "?v=" + WWW.EscapeURL(versionW.text);
        WWW www = new WWW(loadUrl);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Load Json Data Error!" + www.error);
        }
        else
        {
            ParseJsonData(www.text);
        }
        
    }

    /// <summary>
    /// Indexes game_config by game id and channel id, and game_desc by game id and language. It
    /// then reads this game's switches, builds the cross-promotion list, picks the start-up ad
    /// settings and collects all ad rows. Dictionary.Add throws on a repeated key, and the casts
    /// throw when game_config or game_desc is missing; either ends parsing before isInit is set.
    /// </summary>
    void ParseJsonData(string strJson)
    {

        var dicJson = JsonFx.Serialization.JsonReader.Deserialize<Dictionary<string, System.Object>>(strJson);
        var dicConfigData = new Dictionary<string,System.Object>();
        foreach (var item in (System.Object[])dicJson["game_config"])
        {
            var keyVal = (Dictionary<string, System.Object>)item;
            string tKey = VelnoViaUtil.MakeKey(VelnoViaUtil.ReadStrVal(keyVal, "game_id"), VelnoViaUtil.ReadStrVal(keyVal, "channel_id"));
            dicConfigData.Add(tKey, keyVal);

        }
        var dicDescData = new Dictionary<string, System.Object>();

        foreach (var item in (System.Object[])dicJson["game_desc"])
        {
            var keyVal = (Dictionary<string, System.Object>)item;
            var gameId = VelnoViaUtil.ReadStrVal(keyVal, "game_id");
            // Every desc row for this game, in any language, overwrites iconUrl, so the last
            // matching row wins; the value is only in memory until the next save.
            if (gameId == VelnoViaConfig.gameId) //本渠道
            {
                this._sdkSaveData.iconUrl = VelnoViaUtil.ReadStrVal(keyVal, "icon");
            }

            var tKey = VelnoViaUtil.MakeKey(gameId, VelnoViaUtil.ReadStrVal(keyVal, "language"));
            dicDescData.Add(tKey, keyVal);
        }


        // With no row for this game and channel, every flag stays at its default false and the
        // promotion list stays empty.
        string gameKey = VelnoViaUtil.MakeKey(VelnoViaConfig.gameId, VelnoViaConfig.channelId);
        List<string> lstGameIds;
        if (dicConfigData.ContainsKey(gameKey))
        {
            var configVal = (Dictionary<string, System.Object>)dicConfigData[gameKey];
            gameConfig.appId = VelnoViaUtil.ReadStrVal(configVal, "app_id");

            //检查是否关闭游戏
            List<string> lstGameVersion = VelnoViaUtil.ReadStringList(configVal, "close_versions");


            gameConfig.channelId = VelnoViaConfig.channelId;


            // A build listed in close_versions keeps all flags false, which turns off ads,
            // sharing, rating and the promotion list for that version; appId and channelId are
            // still set. Example: close_versions ["1.0.0"] with buildVersion "1.0.0" takes this
            // branch.
            if (lstGameVersion.Contains(VelnoViaConfig.buildVersion))
            {


                lstGameIds = new List<string>();
            }
            else
            {
                gameConfig.isEvaluate = VelnoViaUtil.ReadBoolVal(configVal, "is_evaluate");
                gameConfig.isShowAds = VelnoViaUtil.ReadBoolVal(configVal, "is_show_ads");
                gameConfig.isDisplay = VelnoViaUtil.ReadBoolVal(configVal, "is_display");
                gameConfig.isVedioAds = VelnoViaUtil.ReadBoolVal(configVal, "is_vedio_ads");
                gameConfig.isPageAds = VelnoViaUtil.ReadBoolVal(configVal, "is_page_ads");
                gameConfig.isStartUpAds = VelnoViaUtil.ReadBoolVal(configVal, "is_start_up_ads");
                gameConfig.isShare = VelnoViaUtil.ReadBoolVal(configVal, "is_share");
                gameConfig.isLocalAds = VelnoViaUtil.ReadBoolVal(configVal, "is_local_ads");
                string shareUrl = VelnoViaUtil.ReadStrVal(configVal, "share_url");
                // An empty share_url keeps the saved or default link.
                if (shareUrl != string.Empty)
                {
                    this._sdkSaveData.shareUrl = shareUrl;
                }

                if (gameConfig.isDisplay)
                {
                    lstGameIds = VelnoViaUtil.ReadStringList(configVal, "display_list");
                }
                else
                {
                    lstGameIds = new List<string>();
                }
            }

        }
        else
        {
            lstGameIds = new List<string>();
        }

        // Each listed game needs both a description row and a config row; otherwise it is skipped.
        // The language-specific description falls back to language key 0, and the channel-specific
        // config falls back to channel 0. With channelId 0, as configured, both config lookups use
        // the same key.
        foreach (var item in lstGameIds)
        {
            var tGameIdCh = VelnoViaUtil.MakeKey(item, VelnoViaConfig.channelId);
            var tGameIdDesc = VelnoViaUtil.MakeKey(item, VelnoViaUtil.GetLanguage());
            if (!dicDescData.ContainsKey(tGameIdDesc))
            {
                tGameIdDesc = VelnoViaUtil.MakeKey(item, 0);
                if (!dicDescData.ContainsKey(tGameIdDesc))
                {
                    continue;
                }
            }
            if (!dicConfigData.ContainsKey(tGameIdCh))
            {
                tGameIdCh = VelnoViaUtil.MakeKey(item, 0);
                if (!dicConfigData.ContainsKey(tGameIdCh))
                {
                    continue;
                }
            }

            var descVal = (Dictionary<string, System.Object>)dicDescData[tGameIdDesc];
            var configVal = (Dictionary<string, System.Object>)dicConfigData[tGameIdCh];

            VelnoViaGameInfo gameInfo = new VelnoViaGameInfo();
            gameInfo.gameId = item;
            gameInfo.desc = VelnoViaUtil.ReadStrVal(descVal, "desc");
            gameInfo.name = VelnoViaUtil.ReadStrVal(descVal, "name");
            gameInfo.icon = VelnoViaUtil.ReadStrVal(descVal, "icon");
            gameInfo.downloadUrl = VelnoViaUtil.ReadStrVal(configVal, "download_url");
            this.gameInfos.Add(gameInfo);

        }
        // Only the first startup_config row for this game is used. If none matches, adsId stays
        // "0", which makes GetAdsConf pick a random ad.
        if (dicJson.ContainsKey("startup_config") && dicJson["startup_config"] != null) {
            foreach (var item in (object[])dicJson["startup_config"])
            {
                var startVal = (Dictionary<string, System.Object>)item;
                if (VelnoViaConfig.gameId == VelnoViaUtil.ReadStrVal(startVal, "game_id"))
                {
                    this.gameConfig.adsId = VelnoViaUtil.ReadStrVal(startVal, "ads_id");
                    this.gameConfig.startUpShowTimes = VelnoViaUtil.ReadIntVal(startVal, "startup_ads");
                    break;
                }
            }
        }

        if (dicJson.ContainsKey("ads_config") && dicJson["ads_config"] != null)
        {
            // Rows are added without filtering by game_id.
            foreach (var item in (object[])dicJson["ads_config"])
            {
                var adsVal = (Dictionary<string, System.Object>)item;
                var t_ad_conf = new VelnoViaAdsConfig();

                t_ad_conf.gameId = VelnoViaUtil.ReadStrVal(adsVal, "game_id");
                t_ad_conf.adsId = VelnoViaUtil.ReadStrVal(adsVal, "ads_id");
                t_ad_conf.jumpUrl = VelnoViaUtil.ReadStrVal(adsVal, "jump_url");
                t_ad_conf.picUrl = VelnoViaUtil.ReadStrVal(adsVal, "pic_url");
                this.adsConfs.Add(t_ad_conf);
            }
        }

        // Marks the config as usable for ShowStartUpAds and starts ad loading; neither happens if
        // any step above threw.
        this.isInit = true;
        this.StartLoadAd();
    }

    /// <summary>
    /// Writes the whole save object as JSON over the file; a failure is only logged, leaving the
    /// in-memory values ahead of the disk copy.
    /// </summary>
    void SaveSdkData()
    {
        try
        {
            var sdkSaveStr = JsonFx.Serialization.JsonWriter.Serialize(this._sdkSaveData);
            File.WriteAllText(this.pgDataSavePath, sdkSaveStr);
        }
        catch
        {
            PGDebugUtil.LogError("Save Data Error");
        }

    }

    /// <summary>
    /// Returns 0 when the ad is shown, 1 before the config is parsed, 2 when start-up ads are off
    /// or have no allowed count, 3 when no ad row is found or today's count is used up, and 4 when
    /// the row lacks a picture or jump link. The day counter is reset first and the new count is
    /// saved after showing. Example: startup_ads 2 gives 0, 0, then 3 for the rest of that day,
    /// even across restarts.
    /// </summary>
    public int ShowStartUpAds()
    {
        //如果启动广告已动态下载，则显示启动广告，这个动态下载广告执行一次（不能开始处理）
        if (!this.isInit)
        {
            PGDebugUtil.Log("Ads Not Init!!");
            return 1;
        }
        if (this.gameConfig.startUpShowTimes <= 0 || this.gameConfig.isStartUpAds == false || this.gameConfig.isLocalAds == false)
        {
            return 2;
        }
        this.GetAdsTime();
        var adsConf = this.GetAdsConf(this.gameConfig.adsId);
        if (adsConf == null || this._sdkSaveData.adsShowTimes >= this.gameConfig.startUpShowTimes)
        {
            return 3;
        }
        else if (adsConf.picUrl == string.Empty || adsConf.jumpUrl == string.Empty)
        {
            return 4;
        }
        ShowLocalAds(adsConf.picUrl, adsConf.jumpUrl);
        this._sdkSaveData.adsShowTimes++;
        this.SaveSdkData();
        return 0;
    }

    /// <summary>
    /// Returns null unless isStartUpAds is on. With adsId "0" it picks a random row from all ad
    /// configs, or returns null when there are none. Otherwise it returns the first row whose adsId
    /// equals gameConfig.adsId, or null.
    /// </summary>
    VelnoViaAdsConfig GetAdsConf(string adsId = "0")
    {

        if (this.gameConfig.isStartUpAds)
        {
            if (adsId == "0")
            {
                var count = adsConfs.Count;
                if (count <= 0)
                {
                    return null;
                }

                System.Random ran = new System.Random();
                var rIndex = ran.Next(0, count);
                return this.adsConfs[rIndex];
            }
            else
            {
                foreach (var item in this.adsConfs)
                {
                    if (item.adsId == this.gameConfig.adsId)
                    {
                        return item;
                    }
                }
            }

        }

        return null;
    }

    /// <summary>
    /// Starts a new count when the stored day of year differs from today's; the reset stays in
    /// memory until the next save.
    /// </summary>
    VelnoViaSaveData GetAdsTime()
    {
        int curDay = DateTime.Now.DayOfYear;
        if (this._sdkSaveData.adsShowDay != curDay)
        {
            this._sdkSaveData.adsShowTimes = 0;
            this._sdkSaveData.adsShowDay = curDay;
        }
        return this._sdkSaveData;

    }

    public static void SetDebug(bool isDeug)
    {
        sdkInstance.sdkAbstract.SetDebug(isDeug);
    }

    //应用接口
    public static string GetDeviceId()
    {

        return sdkInstance.sdkAbstract.PGGetDeviceId();

    }

    public static void LogLogin()
    {

        sdkInstance.sdkAbstract.PGLogLogin();


    }

    public static void LogGameOver(string score, string maxScore, string process, string gameData)
    {

        sdkInstance.sdkAbstract.PGLogGameOver(score, maxScore, process, gameData);

    }

    /// <summary>
    /// Does nothing unless the downloaded config turns isLocalAds on.
    /// </summary>
    public static void ShowLocalAds(string adsUrl,string jumpUrl)
    {
        if (sdkInstance.gameConfig.isLocalAds)
        {
            sdkInstance.sdkAbstract.PGShowAds(adsUrl, jumpUrl);
        }

    }

    public static string GetAdsVersionUrl()
    {

        return sdkInstance.sdkAbstract.PGGetAdsConfVersionUrl();

    }

    public static string GetAdsConfUrl()
    {

        return sdkInstance.sdkAbstract.PGGetAdsConfUrl();

    }


    /// <summary>
    /// Uppercases the backend's code, so callers get the same case from every platform.
    /// </summary>
    public static string GetCountryCode()
    {

        var countryCode = sdkInstance.sdkAbstract.PGGetCountryCode();
        return countryCode.ToUpper();
    }


    /// <summary>
    /// Stays false until the remote config enables sharing, and stays false for closed versions.
    /// </summary>
    public static bool ShareEnable()
    {

        return sdkInstance.gameConfig.isShare;


    }
    //ShareUrl
    public static void ShareUrl(string shareMsg, string shareTitle, string shareUrl = "")
    {
        // An empty shareUrl argument falls back to the saved link, which is the config's share_url
        // or the default. That link is used as both the page URL and the site URL.
        if (ShareEnable())
        {
            if (string.IsNullOrEmpty(shareUrl))
            {
                shareUrl = sdkInstance._sdkSaveData.shareUrl;
            }

            ShareContent content = new ShareContent();
            content.SetText(shareMsg);
            content.SetTitle(shareTitle);
            content.SetUrl(shareUrl);
            content.SetSite(shareMsg);
            content.SetSiteUrl(shareUrl);
            content.SetShareType((int)ContentType.Webpage);
            sdkInstance.shareSdk.ShowPlatformList(shareList, content, 300, 700);
        }
    }
    /// <summary>
    /// 分享图片
    /// </summary>
    public static void ShareMessage(string shareMsg, string shareTitle, string shareImgPath = "")
    {

        // With no image path the saved icon URL is shared instead; when sharing is off only a log
        // line is written.
        if (ShareEnable())
        {
            if (string.IsNullOrEmpty(shareImgPath))
            {
                shareImgPath = sdkInstance._sdkSaveData.iconUrl;
            }
            ShareContent content = new ShareContent();
            content.SetText(shareMsg);
            content.SetTitle(shareTitle);
            content.SetImagePath(shareImgPath);
            content.SetShareType((int)ContentType.Image);
            sdkInstance.shareSdk.ShowPlatformList(shareList, content, 300, 700);

        }
        else
        {
            Debug.Log("Share Disable!");
        }

    }

    /// <summary>
    /// 获取当前机型对应的mac地址
    /// </summary>
    public static string GetMacAddress()
    {
        return sdkInstance.sdkAbstract.PGGetMacAddress();
    }

    /// <summary>
    /// 显示toast消息
    /// </summary>
    public static void ShowFloatMsg(string msgText)
    {
        sdkInstance.sdkAbstract.PGShowFloatMsg(msgText);
    }


    public static List<VelnoViaGameInfo> GetVelnoViaGames()
    {

        // Returns the live list, so callers see entries only after the config has been parsed, and
        // any change they make alters the SDK's own copy.
        return sdkInstance.gameInfos;
    }

    #region  空间模块
    //弹出评价框
    public static void ShowEvaluate(string title, string message, string sureMsg, string nextMsg, string noMsg)
    {
        //评级是否已操作
        if (sdkInstance.gameConfig.isEvaluate && sdkInstance._sdkSaveData.evaluateInfo == 0)
        {
            // The prompt appears only while evaluateInfo is 0, meaning no yes or no answer has
            // been saved; Evaluate records the answer.
            sdkInstance.sdkAbstract.PGShowEvaluate(title, message, sureMsg, nextMsg, noMsg);
        }
    }
    #endregion

    #region  ads模块

    /// <summary>
    /// 是否广告已经加载
    /// </summary>
    public static bool IsAdLoaded(VelnoViaAdsType adType)
    {


        // All ad calls forward to the PGAdManager created in Awake.
        return sdkInstance.pgAdmanager.IsAdLoaded(adType);
    }

    public static void LoadAd(VelnoViaAdsType adType)
    {
        sdkInstance.pgAdmanager.LoadAd(adType);
    }

    public static void ShowAd(VelnoViaAdsType adType)
    {
        sdkInstance.pgAdmanager.ShowAd(adType, string.Empty, string.Empty);
    }

    public static void AddAdFinishAction(Action finishHandle)
    {
        // The event arguments are dropped; finishHandle is called with none.
        sdkInstance.pgAdmanager.AdFinishedEvent((AdFinishedEventArgs args) =>
        {
            finishHandle.Invoke();
        });
    }


    #endregion




    /// <summary>
    /// Encodes the text, or the saved share link when the text is empty, into a width by height QR
    /// image. With isClear, pixels exactly equal to white become transparent, leaving dark modules
    /// on a clear background. SetPixels32 needs the writer's array to hold width*height pixels, and
    /// Apply uploads them.
    /// </summary>
    public static Texture2D GenQrCode(string textForEncoding = "", int width = 256, int height = 256, bool isClear = true)
    {
        if (string.IsNullOrEmpty(textForEncoding))
        {
            textForEncoding = sdkInstance.sdkSaveData.shareUrl;
        }
        var qrTexture = new Texture2D(width, height);
        var writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions
            {

                Height = height,
                Width = width
            }
        };
        var color32Arr = writer.Write(textForEncoding);
        if (isClear)
        {
            //清除白色
            for (int i = 0; i < color32Arr.Length; i++)
            {
                if (color32Arr[i] == Color.white)
                {
                    color32Arr[i] = Color.clear;
                }
            }
        }

        qrTexture.SetPixels32(color32Arr);
        qrTexture.Apply();
        return qrTexture;
    }


    /// <summary>
    /// Receives the rating answer. "yes" stores 1, saves, and asks the backend to open the rating
    /// page for appId; "no" stores 2 and saves. Any other string changes nothing, so ShowEvaluate
    /// can prompt again.
    /// </summary>
    public void Evaluate(string option)
    {

        switch (option)
        {
            case "yes":
                sdkInstance._sdkSaveData.evaluateInfo = 1;
                this.SaveSdkData();
                sdkInstance.sdkAbstract.JumpEvaluate(sdkInstance.gameConfig.appId);
                break;
            case "no":
                sdkInstance._sdkSaveData.evaluateInfo = 2;
                this.SaveSdkData();
                break;
        }
    }

    /// <summary>
    /// Issues a GET on this object's coroutine runner; the iOS backend uses it to send its log
    /// URLs.
    /// </summary>
    public void RequestUrl(string url)
    {
        StartCoroutine(CoroutineUrl(url));
    }

    /// <summary>
    /// Waits for the request to finish and then disposes it; the response is never read.
    /// </summary>
    IEnumerator CoroutineUrl(string url)
    {
        using (var w = new WWW(url))
        {
            yield return w;
        }
    }
}

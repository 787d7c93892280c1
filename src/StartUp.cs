/*
 * Boots the game. Start runs InitGame, which sets the language, a 60 fps target and the VelnoVia
 * SDK. It then yields on the resource, audio and table managers before opening the "handgame"
 * view. Update treats the Android back key as closing the top view. Once tables are loaded, a
 * second press within 3 seconds quits.
 */
using System.Collections;
using UnityEngine;
using System;
using AssemblyCSharp;

/// <summary>
/// Start scene.
/// </summary>
public class StartUp : MonoBehaviour
{
    /// <summary>
    /// 连续点击手机返回键退出游戏的间隔时间，
    /// 仅当这个时间段内连续点击才有效，单位：100纳秒
    /// </summary>
    private const long CLICK_AGAIN_EXIT_TIME = 30000000L;

    private long _btnBackTick = 0;

    void Start()
    {
        StartCoroutine(this.InitGame());
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            bool closed = UIManager.Instance.CloseLastView();

            // Before table setup finishes, a back press with no view to close does nothing.
            if (!closed && TableManager.Instance.IsInit())
            {
                long now = DateTime.Now.Ticks;
                // 30,000,000 ticks of 100 ns is 3 seconds; a later press only restarts the window.
                if (now - _btnBackTick > CLICK_AGAIN_EXIT_TIME)
                {
                    _btnBackTick = now;

                }
                else
                {
                    Application.Quit();
                }
            }
        }
    }

    /// <summary>
    /// Init the game.
    /// </summary>
    /// <returns>The game.</returns>
    private IEnumerator InitGame()
    {
        LangUtil.SetLanguage(Application.systemLanguage);

        // set frame rate
        Application.targetFrameRate = 60;

        // init sdk
        VelnoVia.OnStart();

        VelnoVia.LogLogin();

        yield return ResManager.Instance.Init();

        yield return AudioManager.Instance.Init();

        yield return TableManager.Instance.Init();
        //进入游戏主场景

        yield return UIManager.Instance.OpenView("handgame");


    }
}

// Stand-in for the game's Unity scenes and prefabs: builds in code, and registers under the names that
// ResManager loads them by, each prefab with just the objects, components, field bindings and button
// listeners that the scripts look up or that Unity's inspector would have wired. Art is blank.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Prefabs
{
    private const float HAND_SIZE = 120f;
    private static bool registered;

    public static void Register()
    {
        if (registered)
        {
            return;
        }
        registered = true;
        Prefab("handgame", HandGame);
        Prefab("PaperHand", go => Hand(go, TagName.Paper));
        Prefab("ScissorsHand", go => Hand(go, TagName.Scissors));
        Prefab("RockHand", go => Hand(go, TagName.Rock));
        Prefab("handgameSetUp", SetUp);
        Prefab("EndScroes", go => Panel(go, "restart", "title", "score", "high", "newrecord"));
        Prefab("arena", Arena);
        Prefab("target", go => Panel(go, "close", "title", "score"));
        Prefab("score", go => Panel(go, "restart", "title", "score", "best", "newrecord"));
        Prefab("confirmad", go => { Panel(go, "yes", "Text"); Panel(go, "no"); });
        Prefab("setting", go => Label(go, "title", "Settings"));
    }

    private static void Prefab(string name, Action<GameObject> build)
    {
        var root = new GameObject(name);
        root.SetActive(false);
        build(root);
        // Unity's Resources has no Register method; it loads only assets built from a project's
        // Resources folders.
        Resources.Register("Prefabs/" + name, root);
        root.SetActive(true);
    }

    private static GameObject Node(GameObject parent, string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static T Node<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component
    {
        return Node(parent, name, x, y).AddComponent<T>();
    }

    private static Text Label(GameObject parent, string name, string text, float x = 0, float y = 0)
    {
        var label = Node<Text>(parent, name, x, y);
        label.text = text;
        return label;
    }

    /// <summary>A popup: its texts, and a button with a text, as the view classes find them.</summary>
    private static void Panel(GameObject go, string button, params string[] texts)
    {
        foreach (var text in texts)
        {
            Label(go, text, "");
        }
        Label(Node<Button>(go, button).gameObject, "Text", "");
    }

    private static Button Click(GameObject parent, string name, UnityAction call, float x = 0, float y = 0)
    {
        var button = Node<Button>(parent, name, x, y);
        button.gameObject.AddComponent<Image>();
        button.onClick.AddPersistentListener(call);
        return button;
    }

    private static void Hand(GameObject go, string tag)
    {
        go.tag = tag;
        go.AddComponent<Image>();
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(HAND_SIZE, HAND_SIZE, 1);
    }

    private static void HandGame(GameObject go)
    {
        var control = go.AddComponent<HandGameControl>();
        control.BackgroundCanvas = Node(go, "Background").transform;
        var top = Node(go, "TopHandCanvas");
        control.TopHandCanvas = top.transform;
        control.HandCreater = Node(top, "HandCreater", 0, 20).transform;
        control.SelfHandCreater = Node(top, "SelfHandCreater", 0, -1000).transform;
        control.HandCanvas = new[] { Node(top, "slot0", 0, -400).transform, Node(top, "slot1", 0, -260).transform, Node(top, "slot2", 0, -120).transform };
        var bottom = Node<BoxCollider>(top, "BottomLine", 0, -900);
        bottom.tag = "BottomLine";
        bottom.size = new Vector3(Screen.width, 20, 1);

        control.HighScores = Label(go, "HighScoresLabel", "", -300, 880);
        control.HSText = Label(go, "HSText", "0", -300, 840);
        control.CSText = Label(go, "CSText", "0", 0, 860);
        control.EVText = Label(go, "EVText", "1", 300, 860);
        control.GameOverCanvas = Node(go, "GameOver");
        control.GameOverCanvas.SetActive(false);
        control.SurplusNum = Node<Image>(go, "Surplus").gameObject;
        control.SurplusNum.SetActive(false);
        control.ExperienceVolume = Node<Image>(go, "Experience", 450, 0);
        control.ExperienceVolume.fillAmount = 0;
        control.SEStartPos = Node(go, "SEStart", 450, -300).transform;
        control.SEEndPos = Node(go, "SEEnd", 450, 0).transform;
        control.SpecialEffects = Node<Image>(go, "SpecialEffects", 450, -300);
        var animotion = control.SpecialEffects.gameObject.AddComponent<SpecialEffectAnimotion>();
        animotion.SeImage = control.SpecialEffects;
        animotion.SEAnimotion = new Sprite[5];
        for (int i = 0; i < animotion.SEAnimotion.Length; i++)
        {
            animotion.SEAnimotion[i] = Resources.Load<Sprite>("Sprites/SpecialEffect" + i);
        }
        control.ComboImage = Node<Image>(go, "Combo", 0, 600);
        control.CbText = Label(control.ComboImage.gameObject, "CbText", "");
        control.ComboImage.gameObject.AddComponent<ComboTextScale>().ComboText = control.CbText.transform;
        control.ComboImage.gameObject.SetActive(false);

        control.BasicHand = new List<Button>
        {
            Click(go, "paper", control.PaperClick, -300, -1100),
            Click(go, "scissors", control.ScissorsClick, 0, -1100),
            Click(go, "rock", control.RockClick, 300, -1100),
        };
        control.SetupBtn = Click(go, "setup", control.SetupClick, 450, 880);
        control.GameBGMusic = Node<AudioSource>(go, "GameBGMusic");
        control.BtnMusic = Node<AudioSource>(go, "BtnMusic");
        control.CollisionMusic = Node<AudioSource>(go, "CollisionMusic");
    }

    private static void SetUp(GameObject go)
    {
        var control = go.AddComponent<SetUpControl>();
        control.BackBtn = Click(go, "back", control.BackBtnClick);
        control.ControlMusicBtnBG = Click(go, "music", control.MusicControl);
        control.MusicBtn = Node<Image>(control.ControlMusicBtnBG.gameObject, "icon");
        control.ShareBtn = Click(go, "share", control.ShareClick);
        control.MoreGameBtn = Click(go, "more", control.OtherGameClick);
    }

    private static void Arena(GameObject go)
    {
        var cell = Node<Button>(go, "grid").gameObject;
        Node<Image>(cell, "bg").rectTransform.sizeDelta = new Vector2(100, 100);
        Label(cell, "Text", "");
        Node<Image>(cell, "light").gameObject.SetActive(false);
        cell.SetActive(false);

        var center = Node(go, "go_center");
        Node(center, "bg");
        Node(center, "grid");
        var line = Node(center, "line");
        Node<Image>(line, "line").gameObject.SetActive(false);
        Node<Image>(line, "ball").gameObject.SetActive(false);
        var guide = Node(Node(center, "guide"), "guide");
        Node<Image>(guide, "finger_bg");
        Node<Image>(Node(guide, "finger"), "finger");

        var top = Node(go, "go_top", 0, 700);
        Label(top, "l2", "");
        Label(top, "best", "0", -300, 0);
        Label(Node(top, "cur_bg"), "cur", "0");
        var cup = Node(top, "cup_bg", 300, 0);
        Label(cup, "Text", "");
        Label(cup, "target", "512");
        Node<Button>(top, "setting", 450, 100);
        var test = Node(top, "test", 0, -150);
        Label(test, "tip", "");
        Node<Button>(test, "reset", -200, 0);
        Node<Button>(test, "revert", 200, 0);
    }
}

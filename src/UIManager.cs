using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the views by name under one UI root, keeps them in the order they were opened and closes them.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// The view class made for each prefab name.
    /// </summary>
    private static readonly Dictionary<string, Func<ViewBase>> VIEWS = new Dictionary<string, Func<ViewBase>>
    {
        { "handgame", () => new ViewBase() },
        { "handgameSetUp", () => new SetupPanel() },
        { "EndScroes", () => new EndScroesPanel() },
        { "arena", () => new ArenaView() },
        { "target", () => new TargetView() },
        { "score", () => new ScoreView() },
        { "confirmad", () => new ConfirmAdView() },
        { "setting", () => new ViewBase() },
    };

    private static UIManager _instance;

    private readonly List<ViewBase> _views = new List<ViewBase>();

    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                var root = new GameObject("UIRoot");
                DontDestroyOnLoad(root);
                _instance = root.AddComponent<UIManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Shows the view of that name, made from its prefab unless it is open already.
    /// </summary>
    public ViewBase OpenView(string name)
    {
        var view = _views.Find(v => v.Name == name);
        if (view == null)
        {
            var go = ResManager.Instance.LoadPrefab(name);
            go.transform.SetParent(transform);
            view = VIEWS[name]();
            view.Name = name;
            _views.Add(view);
            view.InitUI(go);
        }
        view.Show();
        return view;
    }

    /// <summary>
    /// Closes the top view unless it is the first one; true when one was closed.
    /// </summary>
    public bool CloseLastView()
    {
        if (_views.Count <= 1)
        {
            return false;
        }
        CloseView(_views[_views.Count - 1]);
        return true;
    }

    public void DestroyView(string name)
    {
        var view = _views.Find(v => v.Name == name);
        if (view != null)
        {
            CloseView(view);
        }
    }

    private void CloseView(ViewBase view)
    {
        _views.Remove(view);
        view.Close();
        Destroy(view.GO);
    }
}

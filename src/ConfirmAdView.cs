using UnityEngine.UI;

/// <summary>
/// Asked when the board is full: watch a video to clear the small tiles and play on, or give up.
/// </summary>
public class ConfirmAdView : ViewBase
{
    public override void InitUI(UnityEngine.GameObject go)
    {
        base.InitUI(go);
        SetLangText("Text", "revive");
        SetLangText("yes/Text", "yes");
        SetLangText("no/Text", "no");
        FindGO("yes").GetComponent<Button>().onClick.AddListener(Yes);
        FindGO("no").GetComponent<Button>().onClick.AddListener(No);
    }

    private void Yes()
    {
        VelnoVia.ShowAd(VelnoViaAdsType.VedioAds);
        ((ArenaView)UIManager.Instance.OpenView("arena")).ClearGridByRule();
        UIManager.Instance.DestroyView(Name);
    }

    private void No()
    {
        UIManager.Instance.DestroyView(Name);
        ((ArenaView)UIManager.Instance.OpenView("arena")).TryGameOver();
    }
}

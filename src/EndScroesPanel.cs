/*
 * InitUI sets the fixed texts and the restart listener once; each Show then refills the score from
 * HandGameControl, the saved high score and the record mark. Restart closes this panel before the
 * hand game restarts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hand game's end panel: score, high score, new record, and a restart.
/// </summary>
public class EndScroesPanel : ViewBase
{
    public override void InitUI(GameObject go)
    {
        base.InitUI(go);
        SetLangText("title", "gameover");
        SetLangText("newrecord", "newrecord");
        SetLangText("restart/Text", "restart");
        FindGO("restart").GetComponent<Button>().onClick.AddListener(Restart);
    }

    public override void Show()
    {
        base.Show();
        FindGO("score").GetComponent<Text>().text = string.Empty + HandGameControl.Instance.CurrentScroes;
        // A high score that was never saved reads as 0.
        FindGO("high").GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt(TagName.HighScroes);
        FindGO("newrecord").SetActive(HandGameControl.Instance.RefreshRecord);
    }

    private void Restart()
    {
        UIManager.Instance.DestroyView(Name);
        HandGameControl.Instance.ReStartGame();
    }
}

/*
 * InitUI sets the fixed texts and the restart listener once; the caller then passes a ScoreModel
 * to SetData for the numbers and the record mark. Restart resets the board of the arena view,
 * which OpenView reuses and shows if it is open, then closes this view.
 */
using UnityEngine.UI;

/// <summary>
/// The hex board's game-over view: score, best and new record, and a restart.
/// </summary>
public class ScoreView : ViewBase
{
    public override void InitUI(UnityEngine.GameObject go)
    {
        base.InitUI(go);
        SetLangText("title", "gameover");
        SetLangText("newrecord", "newrecord");
        SetLangText("restart/Text", "restart");
        FindGO("restart").GetComponent<Button>().onClick.AddListener(Restart);
    }

    public void SetData(ScoreModel model)
    {
        FindGO("score").GetComponent<Text>().text = model.Score.ToString();
        FindGO("best").GetComponent<Text>().text = model.Best.ToString();
        FindGO("newrecord").SetActive(model.IsNewRecord);
    }

    private void Restart()
    {
        ((ArenaView)UIManager.Instance.OpenView("arena")).ResetData();
        UIManager.Instance.DestroyView(Name);
    }
}

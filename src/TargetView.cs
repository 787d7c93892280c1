/*
 * Sets its title once and closes itself through UIManager from the close button; SetData writes
 * the score into the view, so InitUI must run first.
 */
using UnityEngine.UI;

/// <summary>
/// The popup for a goal reached.
/// </summary>
public class TargetView : ViewBase
{
    public override void InitUI(UnityEngine.GameObject go)
    {
        base.InitUI(go);
        SetLangText("title", "goal_reached");
        FindGO("close").GetComponent<Button>().onClick.AddListener(() => UIManager.Instance.DestroyView(Name));
    }

    public void SetData(int score)
    {
        FindGO("score").GetComponent<Text>().text = score.ToString();
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A view that UIManager opens: the instance of the prefab of the same name, and what it finds in it.
/// </summary>
public class ViewBase
{
    public string Name;
    public GameObject GO;

    public virtual void InitUI(GameObject go)
    {
        GO = go;
    }

    public virtual void Show()
    {
        GO.SetActive(true);
        GO.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Runs once when UIManager closes the view, before its object is removed.
    /// </summary>
    public virtual void Close()
    {
    }

    public GameObject FindGO(string path)
    {
        var child = GO.transform.Find(path);
        return child == null ? null : child.gameObject;
    }

    public void SetLangText(string path, string key)
    {
        FindGO(path).GetComponent<Text>().text = LangUtil.GetText(key);
    }
}

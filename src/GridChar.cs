using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the hex board: its object, its place on the board and the value it shows.
/// </summary>
public class GridChar
{
    private GameObject _go;
    private Text _text;
    private GameObject _light;
    private int _score;

    public Vector2 Index;
    /// <summary>
    /// The value that rule checks try on the cell; it follows Score whenever Score is set.
    /// </summary>
    public int PseudoScore;
    public Image Bg;

    public GameObject GO
    {
        get { return _go; }
        set
        {
            _go = value;
            _text = value.transform.Find("Text").GetComponent<Text>();
            _light = value.transform.Find("light").gameObject;
            Bg = value.transform.Find("bg").GetComponent<Image>();
        }
    }

    /// <summary>
    /// Row and column digits, as in the cell's name: "24" is row 2, column 4.
    /// </summary>
    public string IndexStr
    {
        get { return ((int)Index.x).ToString() + ((int)Index.y).ToString(); }
    }

    /// <summary>
    /// The cell's value, 0 for an empty cell, which shows no number.
    /// </summary>
    public int Score
    {
        get { return _score; }
        set
        {
            _score = value;
            PseudoScore = value;
            _text.text = value == 0 ? string.Empty : value.ToString();
        }
    }

    public int BgWidth
    {
        get { return (int)Bg.rectTransform.rect.width; }
    }

    public int BgHeight
    {
        get { return (int)Bg.rectTransform.rect.height; }
    }

    public void ResetData()
    {
        Score = 0;
        ShowBgLight(false);
    }

    public void ShowBgLight(bool show)
    {
        _light.SetActive(show);
    }

    public GridCharSDK ToSDKData()
    {
        var data = new GridCharSDK();
        data.Name = _go.name;
        data.Score = _score;
        return data;
    }
}

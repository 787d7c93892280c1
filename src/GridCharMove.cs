using UnityEngine;

/// <summary>
/// A move waiting for the tweens to end: the cell, the value it gets, and where its object started.
/// </summary>
public class GridCharMove
{
    private Vector3 _oriPos;

    public GridChar Grid;
    public int Score;
    /// <summary>
    /// True once OriPos is set: the moved object goes back there when the move is applied.
    /// </summary>
    public bool OriPosChange;

    public Vector3 OriPos
    {
        get { return _oriPos; }
        set
        {
            _oriPos = value;
            OriPosChange = true;
        }
    }
}

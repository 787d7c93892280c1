/// <summary>
/// A cell as it is saved and logged: its name and value.
/// </summary>
public class GridCharSDK
{
    public string Name;
    public int Score;
}

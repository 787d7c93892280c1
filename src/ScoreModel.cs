/// <summary>
/// The hex board's score, the best score and whether this game set it.
/// </summary>
public class ScoreModel
{
    public int Score;
    public int Best;
    public bool IsNewRecord;
}

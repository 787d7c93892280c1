// Plain stand-in for Vungle's AdFinishedEventArgs.
public class AdFinishedEventArgs : System.EventArgs
{
    public bool IsCompletedView;
}

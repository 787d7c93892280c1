// Working replacement for DG.Tweening's Ease (the eases the game uses).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InQuad
    }
}

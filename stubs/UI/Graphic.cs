// Stand-in for UnityEngine.UI.Graphic: a colour and its RectTransform.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}

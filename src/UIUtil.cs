/*
 * Sets only an Image's alpha, through a copy of its Color.
 */
using UnityEngine.UI;

public class UIUtil
{
    public static void SetAlpha(Image image, float alpha)
    {
        var color = image.color;
        color.a = alpha;
        image.color = color;
    }
}

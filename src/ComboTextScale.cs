using UnityEngine;

/// <summary>
/// Sits on the combo image: InitSize shrinks the combo text, which then grows each frame until Enough.
/// </summary>
public class ComboTextScale : MonoBehaviour
{
    private const float START_SCALE = 0.5f;
    private const float END_SCALE = 1f;
    private const float GROW_PER_SECOND = 2f;

    public static ComboTextScale Instance;
    public Transform ComboText;
    public bool InitSize;
    public bool Enough;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (InitSize)
        {
            InitSize = false;
            ComboText.localScale = new Vector3(START_SCALE, START_SCALE, 1);
        }
        if (!Enough)
        {
            float scale = Mathf.Min(END_SCALE, ComboText.localScale.x + GROW_PER_SECOND * Time.deltaTime);
            ComboText.localScale = new Vector3(scale, scale, 1);
            Enough = scale >= END_SCALE;
        }
    }
}

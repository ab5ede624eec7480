/*
 * Pulses a UI Text's alpha by 2 every frame, turning down at 254 and up at 1, so the text fades
 * out and in.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlickedText : MonoBehaviour
{
    private Text text;
    private const int step = 2;
    private int direction = -1;

    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        Color32 color = text.color;

        if (color.a >= 254)
        {
            direction = -1;
        }

        if (color.a <= 1)
        {
            direction = 1;
        }

        color.a = (byte)(color.a + direction * step);

        text.color = color;
    }
}

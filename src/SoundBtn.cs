using UnityEngine;
using UnityEngine.UI;

public class SoundBtn : MonoBehaviour
{
    [SerializeField]
    private Sprite spriteOn;

    [SerializeField]
    private Sprite spriteOff;

    private Image render;

    private bool soundState = true;

    // Start is called before the first frame update
    void Start()
    {
        render = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update() { }

    /// <summary>
    /// Only the icon changes here. soundState starts true, so the first press shows spriteOff.
    /// </summary>
    public void SwitchSound()
    {
        soundState = !soundState;
        render.sprite = soundState ? spriteOn : spriteOff;
    }
}

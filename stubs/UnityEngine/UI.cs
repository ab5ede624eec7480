// Stand-in for Unity's UI components (UnityEngine.UI): they hold what a screen shows; nothing is drawn.
namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : MonoBehaviour {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour {
        public bool interactable = true;
    }
}

// Stand-in for Unity's UI and TextMesh Pro.
namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
        public RectTransform rectTransform => (RectTransform)transform;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}

// Plain stand-in for Unity's UI (not Unity's code): the text and the image, with what they show.
namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Image : Component {
        public Sprite sprite;
    }
}

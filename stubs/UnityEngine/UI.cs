// Stand-in for the game engine's UI components (UnityEngine.UI): plain state, drawn by nothing.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float minWidth, minHeight;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        public bool isOn;
        public Graphic graphic;
    }

    /// <summary>Value and size stay between 0 and 1, as the engine keeps them.</summary>
    public class Scrollbar : Selectable
    {
        [SerializeField] float _value, _size;

        public float value { get { return _value; } set { _value = System.Math.Clamp(value, 0f, 1f); } }
        public float size { get { return _size; } set { _size = System.Math.Clamp(value, 0f, 1f); } }
    }
}

// Stand-in for Unity's UI components (Text, InputField, Button, Image, Scrollbar): values only, no
// drawing; a button's handlers are bound by the host, as a scene's OnClick entries are. Not Unity.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        public Action onClick;
        public Action onPointerDown;
        public Action onPointerUp;
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
    }
}

// Stand-in for Unity's UI components (not Unity's code): what the scripts read and set, and a
// click for the host.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;

        /// <summary>What the scene file wires to the button; the host calls it on a tap.</summary>
        public Action onClick;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class InputField : Component
    {
        public string text = string.Empty;
    }
}

// Stands in for Unity's UI (Text, Image, Slider, Outline), the attributes and enums the scripts use, and two namespaces they import.
using System;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }

        public Text() { color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f); }

        // Estimates: an ASCII character is half the font size wide, any other a whole one; a line is 1.2 font sizes high.
        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in lines())
                {
                    float w = 0f;
                    foreach (char c in line) w += c < 128 ? fontSize * 0.5f : fontSize;
                    widest = Math.Max(widest, w);
                }
                return widest;
            }
        }

        public float preferredHeight { get { return lines().Length * fontSize * 1.2f; } }

        string[] lines() { return (text ?? "").Replace("\r", "").Split('\n'); }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        public void SetNativeSize()
        {
            if (sprite) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Slider : Component
    {
        float v;
        /// <summary>
        /// Clamped to 0..1 because this stub has no minValue or maxValue; Unity clamps to those, 0
        /// and 1 by default.
        /// </summary>
        public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
    }

    public class Outline : Component
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component { }
}

// Stand-in for the Unity engine: the screen and the immediate-mode GUI. Nothing is drawn: each
// frame's Boxes, Labels and Buttons are recorded for the host to show, and a Button is pressed
// when the frame's touch falls in its Rect.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
    }

    public struct Drawn
    {
        public string kind, text;
        public Rect rect;
        public Color color;

        public override string ToString()
        {
            return kind + " " + rect + " " + text;
        }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
        /// <summary>What the last frame drew, in order.</summary>
        public static List<Drawn> drawn = new List<Drawn>();

        public static void Box(Rect position, string text)
        {
            drawn.Add(new Drawn { kind = "Box", rect = position, text = text, color = color });
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add(new Drawn { kind = "Label", rect = position, text = text, color = color });
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add(new Drawn { kind = "Button", rect = position, text = text, color = color });
            return Engine.touched && position.Contains(Engine.touchX, Engine.touchY);
        }
    }
}

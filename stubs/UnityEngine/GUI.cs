// Stand-in for the Unity engine: the immediate-mode GUI. Each frame's controls are kept for the host
// to print, and a tap makes the first button drawn that frame whose rect holds it return true.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
    }

    public class GUIControl
    {
        public string kind;
        public Rect rect;
        public string text;
        public override string ToString() { return kind + " " + rect + " " + text; }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white, backgroundColor = Color.white;
        public static int depth;
        static List<GUIControl> drawing = new List<GUIControl>();
        /// <summary>The controls of the last whole frame, in the order they were drawn.</summary>
        public static List<GUIControl> LastFrame = new List<GUIControl>();
        static Vector2? tap, pendingTap;

        /// <summary>The host's tap, in screen pixels from the top left; it acts in the next frame.</summary>
        public static void Tap(float x, float y) { pendingTap = new Vector2(x, y); }

        internal static void BeginFrame()
        {
            drawing = new List<GUIControl>();
            tap = pendingTap;
            pendingTap = null;
        }

        internal static void EndFrame()
        {
            LastFrame = drawing;
            tap = null;
        }

        static void Add(string kind, Rect rect, string text) { drawing.Add(new GUIControl { kind = kind, rect = rect, text = text }); }
        static string Name(Texture t) { return t == null ? "" : t.name; }

        public static void Box(Rect rect, string text) { Add("Box", rect, text); }
        public static void Label(Rect rect, string text) { Add("Label", rect, text); }
        public static void DrawTexture(Rect rect, Texture image) { Add("DrawTexture", rect, Name(image)); }
        public static void DrawTextureWithTexCoords(Rect rect, Texture image, Rect texCoords) { Add("DrawTextureWithTexCoords", rect, Name(image)); }
        public static bool Button(Rect rect, Texture image) { return Button(rect, Name(image)); }
        public static bool Button(Rect rect, string text)
        {
            Add("Button", rect, text);
            if (tap.HasValue && rect.Contains(tap.Value))
            {
                tap = null;
                return true;
            }
            return false;
        }
    }
}

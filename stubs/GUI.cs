// Plain stand-in for the Unity engine's IMGUI, not the engine: it draws nothing, but records each
// box and button with its visible screen rect after group clipping, and a button answers true when
// a click that the host queued for this OnGUI pass lands in that rect.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
    }

    public class GUIStyle
    {
        public string name { get; set; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class GUI
    {
        /// <summary>Open groups: each one's screen origin and its visible (clipped) screen rect.</summary>
        static readonly Stack<(float x, float y, Rect clip)> groups = new Stack<(float, float, Rect)>();

        public static Color contentColor { get; set; }

        static Rect Visible(Rect r)
        {
            var (ox, oy, clip) = groups.Count > 0 ? groups.Peek() : (0, 0, new Rect(float.MinValue / 4, float.MinValue / 4, float.MaxValue, float.MaxValue));
            float left = Math.Max(r.x + ox, clip.x), top = Math.Max(r.y + oy, clip.y);
            float right = Math.Min(r.x + ox + r.width, clip.x + clip.width), bottom = Math.Min(r.y + oy + r.height, clip.y + clip.height);
            return new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
        }

        public static void BeginGroup(Rect position)
        {
            var (ox, oy, _) = groups.Count > 0 ? groups.Peek() : (0, 0, default);
            groups.Push((position.x + ox, position.y + oy, Visible(position)));
        }

        public static void EndGroup() => groups.Pop();

        public static void Box(Rect position, Texture image, GUIStyle style) =>
            Engine.drawn.Add(("box " + image?.name, Visible(position)));

        public static bool Button(Rect position, string text)
        {
            var visible = Visible(position);
            Engine.drawn.Add(("button " + text, visible));
            return Engine.clicks.Any(visible.Contains);
        }
    }
}

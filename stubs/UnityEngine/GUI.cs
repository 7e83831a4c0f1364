// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent). Nothing is drawn:
// a button answers true when the host asked to press a button of that caption, a text field returns typed text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text;
        public GUIContent() { text = ""; }
        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public sealed class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public bool richText = true;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            name = other.name; font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle;
            alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText;
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }

        // Size of one line of text: a wide (CJK) character is one em, any other half an em; 13 px when no size is set.
        public Vector2 CalcSize(GUIContent content)
        {
            // Unity measures text with the font's glyph advances plus the style's padding, but
            // this stub ignores font, style and padding, so sizes only roughly follow Unity's.
            float em = fontSize > 0 ? fontSize : 13f;
            float width = 0;
            foreach (char c in content?.text ?? "") width += c >= 0x2E80 ? em : em * 0.5f;
            return new Vector2(width, em * 1.2f);
        }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string m_Kind; internal readonly float m_Value;
        internal GUILayoutOption(string kind, float value) { m_Kind = kind; m_Value = value; }
    }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly object s_Lock = new object();
        static readonly List<string> s_PendingPresses = new List<string>();
        static readonly Dictionary<int, string> s_PendingTexts = new Dictionary<int, string>();
        static List<string> s_Presses = new List<string>();
        static Dictionary<int, string> s_Texts = new Dictionary<int, string>();
        static int s_TextFieldIndex;
        static List<string> s_Drawn = new List<string>(), s_LastDrawn = new List<string>();

        // Host hooks. PressButton: the next OnGUI pass answers true to one GUI.Button / GUILayout.Button with this
        // caption (and flips a Toggle of this caption). TypeText: in the next pass, the fieldIndex-th text field
        // drawn (from 0) returns this text. Drawn: the captions and texts drawn in the last pass.
        public static void PressButton(string caption) { lock (s_Lock) s_PendingPresses.Add(caption); }
        public static void TypeText(string text, int fieldIndex = 0) { lock (s_Lock) s_PendingTexts[fieldIndex] = text; }
        public static IReadOnlyList<string> Drawn { get { lock (s_Lock) return s_LastDrawn.ToArray(); } }

        internal static void BeginPass()
        {
            lock (s_Lock)
            {
                s_Presses = new List<string>(s_PendingPresses); s_PendingPresses.Clear();
                s_Texts = new Dictionary<int, string>(s_PendingTexts); s_PendingTexts.Clear();
                s_TextFieldIndex = 0;
                s_Drawn = new List<string>();
            }
        }
        internal static void EndPass()
        {
            lock (s_Lock) { s_LastDrawn = s_Drawn; s_Presses.Clear(); s_Texts.Clear(); }
        }
        internal static void Clear()
        {
            lock (s_Lock) { s_PendingPresses.Clear(); s_PendingTexts.Clear(); s_Presses.Clear(); s_Texts.Clear(); s_LastDrawn = new List<string>(); }
        }

        internal static void Draw(string text) { lock (s_Lock) s_Drawn.Add(text ?? ""); }
        internal static bool Pressed(string caption)
        {
            lock (s_Lock)
            {
                s_Drawn.Add("[" + caption + "]");
                return s_Presses.Remove(caption ?? "");
            }
        }
        internal static string Typed(string current, int maxLength)
        {
            lock (s_Lock)
            {
                s_Drawn.Add("<" + current + ">");
                if (!s_Texts.TryGetValue(s_TextFieldIndex++, out var text)) return current;
                return maxLength > 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;
            }
        }

        /// <summary>
        /// The matrix is only stored in this stub, whereas Unity transforms all GUI drawing and
        /// mouse input by it.
        /// </summary>
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static void Label(Rect position, string text) => Draw(text);
        public static void Label(Rect position, string text, GUIStyle style) => Draw(text);
        public static bool Button(Rect position, string text) => Pressed(text);
        public static bool Button(Rect position, string text, GUIStyle style) => Pressed(text);
        public static string TextField(Rect position, string text) => Typed(text, -1);
        public static string TextField(Rect position, string text, int maxLength) => Typed(text, maxLength);
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Draw(text);
            func?.Invoke(id);
            return clientRect;
        }
        /// <summary>
        /// Both DragWindow overloads do nothing here; in Unity they let the user drag the window
        /// with the mouse.
        /// </summary>
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
    }

    public class GUILayout
    {
        /// <summary>
        /// Every GUILayout method ignores its style and layout options (MaxWidth included) and
        /// draws nothing, whereas Unity sizes and places the control by them.
        /// </summary>
        public static void Label(string text, params GUILayoutOption[] options) => GUI.Draw(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Draw(text);
        public static void Box(string text, params GUILayoutOption[] options) => GUI.Draw(text);
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Draw(text);
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Pressed(text);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Pressed(text);
        public static string TextField(string text, params GUILayoutOption[] options) => GUI.Typed(text, -1);
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => GUI.Pressed(text) ? !value : value;
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) => GUI.Window(id, screenRect, func, text);
        /// <summary>
        /// Layout groups and Space are no-ops here, so an unmatched Begin/End pair goes unreported,
        /// while Unity logs a layout error for it.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void Space(float pixels) { }
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption("MaxWidth", maxWidth);
    }
}

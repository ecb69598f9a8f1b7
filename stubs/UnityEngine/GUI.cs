// Stands in for the Unity engine's immediate-mode GUI, which is not on these machines: only what
// the project calls is here. Nothing is laid out or rendered; each control drawn is recorded, and
// a click set through StandInEngine.Click reaches it in the next frame.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold
    }

    public sealed class GUIStyleState
    {
        public Color textColor { get; set; }
        public Texture2D background { get; set; }
    }

    public sealed class RectOffset
    {
        public int top { get; set; }
        public int bottom { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState();
            padding = new RectOffset();
        }

        public GUIStyle(GUIStyle aOther)
        {
            fontSize = aOther.fontSize;
            fontStyle = aOther.fontStyle;
            wordWrap = aOther.wordWrap;
            richText = aOther.richText;
            normal = new GUIStyleState { textColor = aOther.normal.textColor, background = aOther.normal.background };
            padding = new RectOffset { top = aOther.padding.top, bottom = aOther.padding.bottom };
        }

        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; }
        /// <summary>
        /// Only getters are public here; in Unity, normal and padding can also be set.
        /// </summary>
        public GUIStyleState normal { get; private set; }
        public RectOffset padding { get; private set; }
    }

    public sealed class GUISkin
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle window = new GUIStyle();
    }

    /// <summary>
    /// With no renderer, the image is not kept.
    /// </summary>
    public class GUIContent
    {
        public GUIContent(string aText, Texture aImage)
        {
            text = aText;
        }

        public string text { get; private set; }
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int aId);

        private static readonly GUISkin m_Skin = new GUISkin();

        public static GUISkin skin { get { return m_Skin; } }

        public static Color backgroundColor { get; set; } = Color.white;

        /// <summary>
        /// Records the title and draws the window's content at once.
        /// </summary>
        public static Rect ModalWindow(int aId, Rect aClientRect, WindowFunction aFunction, string aText, GUIStyle aStyle)
        {
            StandInEngine.Draw(aText, aStyle, false);
            aFunction(aId);
            return aClientRect;
        }

        /// <summary>
        /// Does nothing here; in Unity it makes the window draggable by the given area.
        /// </summary>
        public static void DragWindow(Rect aPosition)
        {
        }
    }

    public static class GUILayout
    {
        public static void BeginHorizontal(params GUILayoutOption[] aOptions)
        {
        }

        public static void BeginHorizontal(GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] aOptions)
        {
        }

        public static void EndVertical()
        {
        }

        /// <summary>
        /// Gives the position back unchanged; in Unity a scroll by the user changes it.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 aScrollPosition, params GUILayoutOption[] aOptions)
        {
            return aScrollPosition;
        }

        public static Vector2 BeginScrollView(Vector2 aScrollPosition, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            return aScrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void Label(string aText, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            StandInEngine.Draw(aText, aStyle, false);
        }

        public static void Label(GUIContent aContent, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            StandInEngine.Draw(aContent.text, aStyle, false);
        }

        public static bool Button(string aText, params GUILayoutOption[] aOptions)
        {
            return Button(aText, GUI.skin.button, aOptions);
        }

        public static bool Button(string aText, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            return StandInEngine.Draw(aText, aStyle, true);
        }

        /// <summary>
        /// Returns the other value when clicked.
        /// </summary>
        public static bool Toggle(bool aValue, string aText, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            return StandInEngine.Draw(aText, aStyle, true) ? !aValue : aValue;
        }

        /// <summary>
        /// Each entry is a control of its own; returns the index of the one clicked, else aSelected.
        /// </summary>
        public static int SelectionGrid(int aSelected, string[] aTexts, int aColumns, GUIStyle aStyle, params GUILayoutOption[] aOptions)
        {
            int lSelected = aSelected;
            for (int i = 0; i < aTexts.Length; ++i)
            {
                if (StandInEngine.Draw(aTexts[i], aStyle, true))
                    lSelected = i;
            }
            return lSelected;
        }

        public static void Space(float aPixels)
        {
        }

        public static void FlexibleSpace()
        {
        }

        /// <summary>
        /// The width is dropped here; Unity's option carries it to the layout.
        /// </summary>
        public static GUILayoutOption Width(float aWidth)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float aHeight)
        {
            return new GUILayoutOption();
        }
    }
}

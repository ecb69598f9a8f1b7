using System;
using System.Collections.Generic;
using System.Text;
using BelmeZa.Console.Annotations;
using UnityEngine;


namespace BelmeZa
{
  /// <summary>
  /// Simple logging console with filtering and color coding.
  /// This class is very deliberately very straightforward.
  /// Log4net hierarchy browsing could be added to create more powerful yet flexible 
  /// logging console screens, but at the expense of greater complexity and 
  /// advanced Log4net usage.
  /// </summary>
  public class ConsolePlusScreen : MonoSingleton<ConsolePlusScreen>
  {
    #region Static Members
    /// <summary>
    /// Whether or not to display the log in-game.
    /// Set false to disable the overlay window.
    /// </summary>
    public static bool ShowConsole
    {
      get { return m_ShowConsole; }
      set { m_ShowConsole = value; }
    }

    /// <summary>
    /// If true, jump to the latest log entry.
    /// </summary>
    public static bool FocusLastEntry
    {
      get { return m_FocusNewLine; }
      set { m_FocusNewLine = value; }
    }

    /// <summary>
    /// The color used to render normal log lines (i.e. DEBUG).
    /// The color of others are not configurable.
    /// </summary>
    public static Color LogTextColor
    {
      // Always reads the slot picked in the options grid, so after choosing Red this returns red,
      // not the custom color.
      get { return m_LogTextColors[m_CurrentLogTextColorIndex]; }
      // Setting writes slot 0 and selects it, which redefines the "Custom" entry rather than
      // adding a new one.
      set { m_CurrentLogTextColorIndex = 0; m_LogTextColors[m_CurrentLogTextColorIndex] = value; }
    }

    /// <summary>
    /// The order here must match m_ColorStrings, since the options grid index selects from both
    /// arrays.
    /// </summary>
    private static readonly Color[] m_LogTextColors =
    {
      Color.gray, Color.red, Color.green, Color.blue, Color.yellow, Color.black, Color.white
    };

    /// <summary>
    /// Built once from the colors at type load, so setting LogTextColor later does not recolor the
    /// "Custom" label.
    /// </summary>
    private static readonly string[] m_ColorStrings =
    {
      "<color=" + m_LogTextColors[0].ToColorTag() + ">Custom</color>",
      "<color=" + m_LogTextColors[1].ToColorTag() + ">Red</color>",
      "<color=" + m_LogTextColors[2].ToColorTag() + ">Green</color>",
      "<color=" + m_LogTextColors[3].ToColorTag() + ">Blue</color>",
      "<color=" + m_LogTextColors[4].ToColorTag() + ">Yellow</color>",
      "<color=" + m_LogTextColors[5].ToColorTag() + ">Black</color>",
      "<color=" + m_LogTextColors[6].ToColorTag() + ">White</color>",
    };
    #endregion // Static Members


    #region Public settings
    /// <summary>
    /// When true, log will include function calls
    /// </summary>
    public bool ShowCallStack
    {
      get { return m_ShowCallStack; }
      set { m_ShowCallStack = value; }
    }

    /// <summary>
    /// stack trace will not be shown for messages below this threshold
    /// </summary>
    public LevelIndices ShowCallStackThreshold
    {
      get { return m_ShowCallStackThreshold; }
      set { m_ShowCallStackThreshold = value; }
    }

    /// <summary>
    /// When true, log will include class and method names
    /// </summary>
    public bool ShowClassAndMethodNames
    {
      get { return m_ShowClassAndMethodNames; }
      set { m_ShowClassAndMethodNames = value; }
    }

    /// <summary>
    /// when true, log will include file name and line numbers
    /// </summary>
    public bool ShowFileNameAndLineNumber
    {
      get { return m_ShowFileNameAndLineNumber; }
      set { m_ShowFileNameAndLineNumber = value; }
    }

    /// <summary>
    /// location info will not be shown for messages below this threshold
    /// </summary>
    public LevelIndices ShowLocInfoThreshold
    {
      get { return m_ShowLocInfoThreshold; }
      set { m_ShowLocInfoThreshold = value; }
    }
    #endregion // Public/Exposed Settings


    #region Object data members
    /// <summary>
    /// Whether the GUI styles have been created
    /// </summary>
    private bool m_GuiIsInitialized = false;

    /// <summary>
    /// maximum number of log entries kept
    /// </summary>
    private const int LOG_CAPACITY = 1024;

    const float BUTTON_HEIGHT = 32f;
    const float BUTTON_WIDTH = 96f;
    const int NB_COLORS = 7;
    const int BUTTON_MARGIN = 4;
    const float NB_COLORS_F = 7f;
    const float BUTTON_MARGIN_F = 4f;

    /// <summary>
    /// storage of filtered logs
    /// </summary>
    private readonly Queue<ConsolePlusEvent> m_FilteredLogs = new Queue<ConsolePlusEvent>(LOG_CAPACITY);

    /// <summary>
    /// storage of formatted logs
    /// </summary>
    private readonly Queue<string> m_Logs = new Queue<string>(LOG_CAPACITY);

    /// <summary>
    /// all received log events, before filtering
    /// </summary>
    private readonly Queue<ConsolePlusEvent> m_RawLogs = new Queue<ConsolePlusEvent>(LOG_CAPACITY);

    /// <summary>
    /// scroll position of the console, specifically
    /// </summary>
    private int m_ScrollPosition;

    /// <summary>
    /// Multiple levels of customization
    /// </summary>
    private bool m_ShowCallStack;
    private LevelIndices m_ShowCallStackThreshold;
    private bool m_ShowClassAndMethodNames;
    private bool m_ShowFileNameAndLineNumber;
    private LevelIndices m_ShowLocInfoThreshold;

    /// <summary>
    /// Whether the options window (console options) is shown.
    /// </summary>
    private bool m_ShowOptionsWindow;

    /// <summary>
    /// Which tab is active
    /// </summary>
    private int m_Tab;

    private Texture2D[] m_LabelBackgrounds;

    private Rect m_OptionsWindowRect;

    private Vector2 m_ConsoleOptionsScrollPos = Vector2.one;
    private Vector2 m_ConsoleScrollPos = Vector2.one;

    private Rect m_ClientAreaRect;

    // GUIStyles
    private GUIStyle m_LogEntryLabelStyle;
    private GUIStyle m_OptionButtonStyle;

    private GUIStyle m_OptionButtonStyleBigText;
    private GUIStyle m_OptionsHeaderStyle;
    private GUIStyle m_OptionsWindowStyle;
    private GUIStyle m_ToolbarButtonStyle;

    private Vector2 m_ProfilerScrollPos = Vector2.one;
    #endregion // Object data members


    /// <summary>
    /// Creates the singleton host only when activating and none exists; in the editor it is skipped
    /// unless aEvenIfInEditor is true. Deactivating destroys the existing host object.
    /// </summary>
    public static void ActivateDebuggerDevice(bool aActivate, bool aEvenIfInEditor = false)
    {
      if (IsInstantiate == false)
      {
        if (aActivate == true)
        {
          if (aEvenIfInEditor == true || !Application.isEditor)
          {
            // The component on this object becomes the singleton instance; no reference is kept
            // here.
            GameObject lDebugScreen = new GameObject("_DebugScreen");
            lDebugScreen.AddComponent<ConsolePlusScreen>();
          }
        }
      }

      if (aActivate == false && IsInstantiate == true)
      {
        DestroyImmediate(Instance.gameObject);
      }
    }

    /// <summary>
    /// Styles copy GUI.skin, which is only reachable inside OnGUI, so this runs lazily from there
    /// and only once.
    /// </summary>
    private void InitGuiStyles()
    {
      if (m_GuiIsInitialized)
        return;

      m_LabelBackgrounds = new Texture2D[2];
      // Two 1x1 textures at 5% alpha, one dark and one light, are alternated as row backgrounds to
      // stripe the log.
      m_LabelBackgrounds[0] = new Texture2D(1, 1);
      m_LabelBackgrounds[1] = new Texture2D(1, 1);
      m_LabelBackgrounds[0].SetPixel(0,0,new Color(0f, 0f, 0f, 0.05f));
      m_LabelBackgrounds[0].Apply();
      m_LabelBackgrounds[1].SetPixel(0,0,new Color(1f, 1f, 1f, 0.05f));
      m_LabelBackgrounds[1].Apply();
      m_ToolbarButtonStyle = new GUIStyle(GUI.skin.button)
                             {
                                 fontSize = 16,
                                 fontStyle = FontStyle.Bold,
                                 wordWrap = false
                             };

      m_LogEntryLabelStyle = new GUIStyle(GUI.skin.label)
                             {
                               fontStyle = FontStyle.Bold,
                               fontSize = 14,
                               wordWrap = false,
                             };
      // Uses the color selected at startup; later picks are applied directly in the options
      // window.
      m_LogEntryLabelStyle.normal.textColor = LogTextColor;
      m_LogEntryLabelStyle.padding.top = 4;
      m_LogEntryLabelStyle.padding.bottom = 4;
      
      // Needed because entries carry color tags from the level icons.
      m_LogEntryLabelStyle.richText = true;

      m_OptionButtonStyle = new GUIStyle(GUI.skin.button)
                            {
                              fontSize = 16,
                              richText = true,
                              wordWrap = true,
                            };
      m_OptionButtonStyleBigText = new GUIStyle(m_OptionButtonStyle)
                                   {
                                    fontSize=32
                                   };
      m_OptionsHeaderStyle = new GUIStyle(GUI.skin.label)
                             {
                               fontSize = 18
                             };
      m_OptionsWindowStyle = new GUIStyle(GUI.skin.window)
                             {
                               fontStyle = FontStyle.Bold
                             };

      m_GuiIsInitialized = true;
    }

    /// <summary>
    /// Indexed by LevelIndices cast to int, so the enum must stay in this order with exactly five
    /// values.
    /// </summary>
    static readonly string[] m_PictoByLevelMap = new []{
"<color=blue>(!}</color>",
"<color=green>(i)</color>",
"<color=orange>/!\\</color>",
"<color=red>[x]</color>",
"<color=purple>[X]</color>"
   };

    /// <summary>
    /// Same level order as m_PictoByLevelMap and m_LogLevelFilter; the filter loop walks this
    /// array's length.
    /// </summary>
    static readonly string[] m_LevelLabels =
    {
      "DEBUG\n<b>" + m_PictoByLevelMap[0] + "</b>", 
      "INFO\n<b>" + m_PictoByLevelMap[1] + "</b>", 
      "WARN\n<b>" + m_PictoByLevelMap[2] + "</b>", 
      "ERROR\n<b>" + m_PictoByLevelMap[3] + "</b>", 
      "FATAL\n<b>" + m_PictoByLevelMap[4] + "</b>"
    };

    /// <summary>
    /// Configuration for filtering.
    /// </summary>
    private static readonly bool[] m_LogLevelFilter = new[]
                                                      {
                                                        true, // LOG_TRACE
                                                        true, // LOG_INFO
                                                        true, // LOG_WARN
                                                        true, // LOG_ERROR
                                                        true //  LOG_FATAL
                                                      };

    /// <summary>
    /// A level index outside 0..4 throws IndexOutOfRangeException here.
    /// </summary>
    private static bool FilterLog(ConsolePlusEvent aLogEvt)
    {
      return m_LogLevelFilter[(int) aLogEvt.LevelIndex];
    }

    private static bool m_NewLine = false;
    private static bool m_ShowConsole = true;
    private static bool m_FocusNewLine = true; // Focus pane on the last entry, the most recent log
    /// <summary>
    /// Index 2 is Green, so green is the default text color.
    /// </summary>
    private static int m_CurrentLogTextColorIndex = 2; // see current selection grid

    #region Observer Pattern
    /// <summary>
    /// Event handler for published logging events, where all the work of storing, filtering and rendering the information takes place.
    /// </summary>
    public void OnNewLoggingEvent(object aSender, ConsolePlusEvent aLogEvt)
    {
      //--[Store raw logs in case we realize we wanted to see something that's being filtered out. Better user experience]
      if (m_RawLogs.Count >= LOG_CAPACITY)
        m_RawLogs.Dequeue();
      // The raw queue is the source for ReFilterLogs, so events dropped by the filter can reappear
      // once their level is re-enabled.
      m_RawLogs.Enqueue(aLogEvt);

      //--[Check log against our filters]
      if (FilterLog(aLogEvt))
      {
        //--[Store the raw log once again that passed the filter]
        if (m_FilteredLogs.Count >= LOG_CAPACITY)
          m_FilteredLogs.Dequeue();
        m_FilteredLogs.Enqueue(aLogEvt);

        //--[If passe the filter, transform that to a string that we display on the screen]
        if (m_Logs.Count >= LOG_CAPACITY)
          m_Logs.Dequeue();
        // Each entry is rendered once on arrival; option changes rebuild these strings through
        // ReRenderLogs.
        m_Logs.Enqueue(RenderLogEntry(aLogEvt));

        m_NewLine = true;
        // Only counts entries for the auto-scroll target; Clear Console resets it to zero.
        m_ScrollPosition++;
      }
    }

    /// <summary>
    /// Rebuilds both filtered queues from the raw one, for use after a level filter toggle. The raw
    /// queue holds at most LOG_CAPACITY, so no trimming is needed.
    /// </summary>
    private void ReFilterLogs()
    {
      m_FilteredLogs.Clear();
      m_Logs.Clear();

      foreach (var lRawLog in m_RawLogs)
      {
        if (FilterLog(lRawLog))
        {
          m_FilteredLogs.Enqueue(lRawLog);
          m_Logs.Enqueue(RenderLogEntry(lRawLog));
        }
      }
    }

    /// <summary>
    /// Reformats entries that already passed the filter, for when display options change but the
    /// filter does not.
    /// </summary>
    private void ReRenderLogs()
    {
      m_Logs.Clear();

      foreach (var lRawLog in m_FilteredLogs)
      {
        m_Logs.Enqueue(RenderLogEntry(lRawLog));
      }
    }

    private string RenderLogEntry(ConsolePlusEvent aLogEvt)
    {
      var sb = new StringBuilder();
      //--[Picto Prefix]
      RenderPicto(sb, aLogEvt);

      //--[Time Prefix]
      ConsolePlusRendering.RenderTimeStamp_ms(sb, aLogEvt);
      ConsolePlusRendering.RenderThreadName(sb, aLogEvt);
      ConsolePlusRendering.RenderLevel(sb, aLogEvt);
      ConsolePlusRendering.RenderLoggerName(sb, aLogEvt);

      //--[If passes the warning log level, (or be selected in the options), add [File/Method/.. Ceremonial infos}]
      if (aLogEvt.LevelIndex >= m_ShowLocInfoThreshold)
      {
        ConsolePlusRendering.RenderLocationInfo(sb, aLogEvt, m_ShowClassAndMethodNames, m_ShowFileNameAndLineNumber);
      }
      ConsolePlusRendering.RenderMessage(sb, aLogEvt);

      //--[If passes the log level, (or be selected in the options) and the options specifies adding stack traces]
      if (m_ShowCallStack)
      {
        // The call stack needs all three: its toggle, at least one detail flag, and the threshold
        // level.
        if (m_ShowClassAndMethodNames || m_ShowFileNameAndLineNumber)
        {
          if (aLogEvt.LevelIndex >= m_ShowCallStackThreshold)
          {
            ConsolePlusRendering.RenderStackFrames(sb, aLogEvt, 
              m_ShowClassAndMethodNames, m_ShowFileNameAndLineNumber);
          }
        }
      }
      return sb.ToString();
    }

    private static void RenderPicto(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
    {
      aOutput.Append(m_PictoByLevelMap[(int)aLogEvt.LevelIndex]).Append(" ");
    }
    #endregion // Observer Pattern

    /// <summary>
    /// Clears this screen's copies only; Log4NetListener still holds its history, so a new instance
    /// replays it.
    /// </summary>
    private void ClearLog()
    {
      m_Logs.Clear();
      m_FilteredLogs.Clear();
      m_RawLogs.Clear();
      m_ScrollPosition = 0;
    }


    protected override void Init()
    {
      // The engine forbids reading the screen from a field initializer, so the rects are set here.
      m_OptionsWindowRect = new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.9f,
                                     Screen.height * 0.9f);
      m_ClientAreaRect = new Rect(0, 0, Screen.width * 0.9f, Screen.height * 0.85f);

      // Subscribe before copying the history so later events arrive here, since both run on the
      // caller's thread.
      Log4NetListener.SubscribeToLoggingEvents(OnNewLoggingEvent);

      m_RawLogs.Clear();
      //--[Re- read all in-memory logs]
      foreach (ConsolePlusEvent lLog in Log4NetListener.GetHistory()) 
        m_RawLogs.Enqueue(lLog);

      // Applies the current level filters to the replayed history and renders it.
      ReFilterLogs();

      // Keeps the overlay across scene loads; it lives until destroyed through
      // ActivateDebuggerDevice or the X button.
      DontDestroyOnLoad(gameObject);
    }

    protected override void OnDestroy()
    {
      // The broker is static and would keep this destroyed component alive and still call it.
      Log4NetListener.UnsubscribeFromLoggingEvents(OnNewLoggingEvent);

      // Release collections
      m_Logs.Clear();
      m_FilteredLogs.Clear();
      m_RawLogs.Clear();

      // Release textures
      if (m_LabelBackgrounds != null)
      {
        for (int i = 0; i < m_LabelBackgrounds.Length; ++i)
          DestroyImmediate(m_LabelBackgrounds[i]);
      }
      m_LabelBackgrounds = null;

      base.OnDestroy();
    }

    #region OnGUI
    /// <summary>
    /// Draws the toolbar, the active tab and the options window
    /// </summary>
    [UsedImplicitly]
    public void OnGUI()
    {
      InitGuiStyles();

      using (AllalorGUILayout.Vertical())
      {
        using (AllalorGUILayout.Horizontal())
        {
          //--- SHOW / HIDE
          using (AllalorGUILayout.BackgroundColor(Color.blue))
          {
            string lShowLabel = m_ShowConsole ? "Hide" : "Show";

            if (GUILayout.Button(lShowLabel, m_ToolbarButtonStyle, GUILayout.Width(BUTTON_WIDTH),
                GUILayout.Height(BUTTON_HEIGHT)))
            {
              m_ShowConsole = !m_ShowConsole;
            }
          }

          if (m_ShowConsole)
          {
            //--[Space between Console on the left and buttons on the right)]
            GUILayout.Space(16);

            //--[Selection between Console, Profiler, ..]
            m_Tab = GUILayout.SelectionGrid(m_Tab, new[] {"Console", "Profiler"}, 2,
              m_ToolbarButtonStyle,
              GUILayout.Width(196),
              GUILayout.Height(BUTTON_HEIGHT));

            //--[Space between Console and the buttons on the right)]
            GUILayout.FlexibleSpace();

            //--- OPTIONS
            using (AllalorGUILayout.BackgroundColor(Color.blue))
            {
              if (GUILayout.Button("Options", m_ToolbarButtonStyle, GUILayout.Width(BUTTON_WIDTH),
                  GUILayout.Height(BUTTON_HEIGHT)))
              {
                m_ShowOptionsWindow = !m_ShowOptionsWindow;
              }
            }

            //--- EXIT APPLICATION
            using (AllalorGUILayout.BackgroundColor(Color.red))
            {
              if (GUILayout.Button("X", m_ToolbarButtonStyle, GUILayout.Width(BUTTON_HEIGHT),
                  GUILayout.Height(BUTTON_HEIGHT)))
              {
                // Destroys the whole overlay object rather than quitting; return stops layout code
                // from running on it this frame.
                DestroyImmediate(gameObject);
                return;
              }
            }
          }
        }

        if (m_ShowConsole)
        {
          // ReSharper disable once InconsistentNaming
          var boxStyle = GUI.skin.box;
          switch (m_Tab)
          {
            case 0:
              if (m_FocusNewLine && m_NewLine)
              {
                // An oversized offset, which the scroll view clamps to the bottom of its content,
                // pinning the view to the last line.
                m_ConsoleScrollPos = new Vector2(0f, m_ScrollPosition * 5000f);
                m_NewLine = false;
              }

              using (AllalorGUILayout.ScrollView(ref m_ConsoleScrollPos, boxStyle,
                GUILayout.Width(m_ClientAreaRect.width),
                GUILayout.Height(m_ClientAreaRect.height)))
              {
                int row_color_idx = -1;
                foreach (var log in m_Logs)
                {
                  // Incrementing before the modulo gives 0,1,0,1... so rows alternate dark and
                  // light.
                  m_LogEntryLabelStyle.normal.background = m_LabelBackgrounds[++row_color_idx%2];
                  GUILayout.Label(log, m_LogEntryLabelStyle);
                }
              }
              break;
            case 1:
              using (AllalorGUILayout.ScrollView(ref m_ProfilerScrollPos, boxStyle,
                GUILayout.Width(m_ClientAreaRect.width),
                GUILayout.Height(m_ClientAreaRect.height)))
              {
              }
              break;
          }
        }
      }
      // Both tabs open the same console options window.
      if (m_ShowOptionsWindow)
      {
        switch (m_Tab)
        {

          case 0: // CONSOLE
          case 1: // PROFILING
            m_OptionsWindowRect = GUI.ModalWindow(0, m_OptionsWindowRect, DoConsoleOptionsWindow, "Console Options",
              m_OptionsWindowStyle);
            break;
        }
      }
    }

    private void DoConsoleOptionsWindow(int aWindowId)
    {
      // Only the top 20 pixels, the title bar, act as a drag handle.
      GUI.DragWindow(new Rect(0, 0, m_OptionsWindowRect.width, 20));

      using (AllalorGUILayout.Horizontal())
      {
        using (AllalorGUILayout.BackgroundColor(Color.blue))
        {
          m_FocusNewLine = GUILayout.Toggle(m_FocusNewLine, "Focus on Last Entry", m_ToolbarButtonStyle, GUILayout.Height(BUTTON_HEIGHT));
          if (GUILayout.Button("Clear Console", m_ToolbarButtonStyle, GUILayout.Height(BUTTON_HEIGHT)))
          {
            ClearLog();
          }
        }

        GUILayout.FlexibleSpace();
        using (AllalorGUILayout.BackgroundColor(Color.red))
        {
          if (GUILayout.Button("X", m_ToolbarButtonStyle, GUILayout.Width(BUTTON_HEIGHT), GUILayout.Height(BUTTON_HEIGHT)))
          {
            m_ShowOptionsWindow = false;
          }
        }
      }

      using (AllalorGUILayout.Vertical())
      {
        using (AllalorGUILayout.ScrollView(ref m_ConsoleOptionsScrollPos))
        {
          using (AllalorGUILayout.Vertical())
          {
            GUILayout.Label("Display Options", m_OptionsHeaderStyle);

            using (AllalorGUILayout.Horizontal())
            {
              // Compared with the current value so rendering only repeats when the toggle is
              // clicked, not every frame.
              if (m_ShowClassAndMethodNames != GUILayout.Toggle(m_ShowClassAndMethodNames, "Show Class & Method",
                  m_OptionButtonStyle,
                  GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH)))
              {
                m_ShowClassAndMethodNames = !m_ShowClassAndMethodNames;
                ReRenderLogs();
              }

              if (m_ShowFileNameAndLineNumber != GUILayout.Toggle(m_ShowFileNameAndLineNumber, "Show File & Line",
                  m_OptionButtonStyle,
                  GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH)))
              {
                m_ShowFileNameAndLineNumber = !m_ShowFileNameAndLineNumber;
                ReRenderLogs();
              }
              if (m_ShowCallStack != GUILayout.Toggle(m_ShowCallStack, "Show Call Stack",
                  m_OptionButtonStyle,
                  GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH)))
              {
                m_ShowCallStack = !m_ShowCallStack;
                ReRenderLogs();
              }

              if (GUILayout.Button("A+",
                  m_OptionButtonStyleBigText,
                  GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH)))
              {
                // There is no lower or upper bound on the font size.
                m_LogEntryLabelStyle.fontSize += 1;
              }
              if (GUILayout.Button("A-",
                  m_OptionButtonStyleBigText,
                  GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH)))
              {
                m_LogEntryLabelStyle.fontSize -= 1;
              }
              m_LogEntryLabelStyle.wordWrap = GUILayout.Toggle(m_LogEntryLabelStyle.wordWrap,
                "Word Wrap", m_OptionButtonStyle,
                GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH));
            }

            GUILayout.Label("Text Color", m_OptionsHeaderStyle);

            using (AllalorGUILayout.Horizontal())
            {
              // Seven columns show every color on one row; width is 7 buttons plus 6 gaps of 4,
              // that is 7*96 + 6*4 = 696.
              m_CurrentLogTextColorIndex = GUILayout.SelectionGrid(m_CurrentLogTextColorIndex,
                m_ColorStrings,
                NB_COLORS,
                m_OptionButtonStyle,
                GUILayout.Width(NB_COLORS_F * BUTTON_WIDTH + (NB_COLORS_F - 1f) * BUTTON_MARGIN_F), GUILayout.Height(BUTTON_WIDTH));
              m_LogEntryLabelStyle.normal.textColor = m_LogTextColors[m_CurrentLogTextColorIndex];
            }

            GUILayout.Label("Log Level Filters", m_OptionsHeaderStyle);

            using (AllalorGUILayout.Horizontal())
            {
              bool bRefilterLogs = false;
              // The skin's button style is shared, so richText is turned on for every default button.
              GUI.skin.button.richText = true;
              //-[Check options in 'bulk']
              for (int i = 0; i < m_LevelLabels.Length; ++i)
              {
                if (m_LogLevelFilter[i] != GUILayout.Toggle(m_LogLevelFilter[i], m_LevelLabels[i],
                     m_OptionButtonStyle,
                     GUILayout.Width(BUTTON_WIDTH), GUILayout.Height(BUTTON_WIDTH)))
                {
                  m_LogLevelFilter[i] = !m_LogLevelFilter[i];
                  bRefilterLogs = true;
                }
              }
              // Refiltering runs once after the loop even when several levels changed together.
              if (bRefilterLogs)
              {
                ReFilterLogs();
              }
            }
          }
        }
      }
    }
    #endregion /// OnGui()
  }
}

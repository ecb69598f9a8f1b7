using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace BelmeZa
{
    /// <summary>
    /// ConsolePlus alerter: shows error and fatal log events in an on-screen popup.
    /// </summary>
    public class ConsolePlusAlert : MonoSingleton<ConsolePlusAlert>
    {
        // Theses pair has to stay constant, since is triggered out of the actual running instance even after a recompile
        private const string PATH_RESOURCES_ICONE = "BelmeZa.Console.Resources.";
        private const string PATH_EXTENSION_ICONE = ".png";

        private const float TIME_DISPLAY = 10;

        /// <summary>
        /// These sizes are read from the screen once, when the component awakes, and do not
        /// follow later resolution changes.
        /// </summary>
        private float m_SizeButton;
        private float m_SizePanelLogWidth; // Nake sure user can't chance screen resolution
        private float m_SizePanelLogHeight; // Nake sure user can't chance screen resolution

        public static Color ColorAlertText
        {
            set { m_ColorText = value; }
        }

        private static Color m_ColorText = UnityEngine.Color.red;



        private Texture2D m_ErrorIcon;

        /// <summary>
        /// When a new error come at the current time display, the counter is reset. You need to keep the real time to avoid being trap in an infinite reset loop
        /// </summary>
        private int m_CurrentLogDisplay = -1;

        private bool m_KeepDisplay;

        /// <summary>
        /// Since we are going to destroy at some point, we need to cache all logs received.
        /// </summary>
        private List<string> m_Logs = new List<string>(256);

        private Vector2 m_ScrollPos = Vector2.one;

        private float m_TimeRef;

        /// <summary>
        /// When created, you can get ALL logs from previous run and current one. Idea is to force a first display so the user have a clue of the current situation
        /// </summary>
        protected override void Init()
        {
            // The engine forbids reading the screen from a field initializer, so it is read here.
            m_SizeButton = Screen.height * 0.1f;
            m_SizePanelLogWidth = Screen.width;
            m_SizePanelLogHeight = Screen.height * 0.3f;

            // Subscribe before replaying the history, so nothing logged after this point is
            // missed.
            Log4NetListener.SubscribeToLoggingEvents(OnNewLoggingEvent);

            // Replay earlier events, so errors raised before activation still get an alert.
            foreach (var evt in Log4NetListener.GetHistory())
            {
                OnNewLoggingEvent(null, evt);
            }

            // The resource name is built from the constant prefix and extension, for example
            // "BelmeZa.Console.Resources.error.png".
            Stream iconeStream = typeof(ConsolePlusAlert).Assembly.GetManifestResourceStream(string.Format("{0}error{1}", PATH_RESOURCES_ICONE, PATH_EXTENSION_ICONE));

            // LoadImage resizes the texture to the image's size, so 24x24 is only the starting
            // size.
            m_ErrorIcon = new Texture2D(24, 24);
            using (var reader = new BinaryReader(iconeStream))
            {
                m_ErrorIcon.LoadImage(reader.ReadBytes((int)iconeStream.Length));
            }

            // Keep the alert across scene loads, so logs gathered so far are not lost.
            DontDestroyOnLoad(gameObject);
        }

        protected override void OnDestroy()
        {
            // Unsubscribe before clearing the list, so a late event does not reach a destroyed
            // instance.
            Log4NetListener.UnsubscribeFromLoggingEvents(OnNewLoggingEvent);
            m_Logs.Clear();
            m_Logs = null;
            DestroyImmediate(m_ErrorIcon);

            base.OnDestroy();
        }

        /// <summary>
        /// We show the alerter for TIME_DISPLAY
        /// </summary>
        [Console.Annotations.UsedImplicitly]
        private void Update()
        {
            // Each log stays up for TIME_DISPLAY seconds of real time. Once that passes, and the
            // panel is not pinned, the next cached log is shown and the timer restarts. With 3
            // logs cached this gives roughly 30 seconds of alerts before it stops at the last one.
            if (m_CurrentTime >= TIME_DISPLAY && !m_KeepDisplay)
            {
                // Only move forward while an unseen log remains. At the last index the panel stays
                // hidden until another error arrives.
                if (m_CurrentLogDisplay < m_Logs.Count - 1)
                {
                    m_CurrentTime = 0;
                    // The reference is real time, so pausing or rescaling Time.timeScale does not
                    // stretch the display window.
                    m_TimeRef = Time.realtimeSinceStartup;
                    m_CurrentLogDisplay++;
                }
            }
        }

        [Console.Annotations.UsedImplicitly]
        private void OnGUI()
        {
            // OnGUI can draw before Update has advanced the index away from -1. That only happens
            // when m_CurrentTime starts below TIME_DISPLAY, and its initial value prevents it.
            if (m_CurrentTime < TIME_DISPLAY || m_KeepDisplay)
            {
                // Stay hidden while the full console screen is open, so the two do not overlap.
                // The timer also stops advancing while hidden.
                if (!ConsolePlusScreen.IsInstantiate)
                {
                    // The timer is only updated while the panel is drawn, so closing it freezes
                    // m_CurrentTime at or above TIME_DISPLAY.
                    m_CurrentTime = Time.realtimeSinceStartup - m_TimeRef;
                    
                    GUILayout.BeginHorizontal(GUI.skin.box, GUILayout.Height(m_SizePanelLogHeight), GUILayout.Width(m_SizePanelLogWidth));

                    GUIStyle fontStyle = new GUIStyle()
                    {
                        fontStyle = FontStyle.Bold,
                        fontSize = 18,
                        normal =
                        {
                        textColor = m_ColorText
                        }
                    };

                    GUILayout.BeginVertical();
                    GUILayout.Label(new GUIContent((m_CurrentLogDisplay + 1) + " / " + m_Logs.Count, m_ErrorIcon), fontStyle);
                    GUILayout.FlexibleSpace();

                    if (GUILayout.Button("Close", GUILayout.Width(m_SizeButton), GUILayout.Height(m_SizeButton)))
                    {
                        // Pushing the time to TIME_DISPLAY hides the panel now. Update then shows
                        // the next unseen log, if there is one.
                        m_CurrentTime = TIME_DISPLAY;
                        m_KeepDisplay = false;
                    }

                    if (!m_KeepDisplay)
                    {
                        // The countdown button shows the remaining seconds, for example 10 - 3.25
                        // gives "6.8". Pressing it pins the panel; the Console button takes its
                        // place from the next frame, as this frame's layout was made without it.
                        var currTimeAlert = TIME_DISPLAY - m_CurrentTime;
                        var textTimeAlert = currTimeAlert.ToString("0.0");

                        if (GUILayout.Button(textTimeAlert, GUILayout.Width(m_SizeButton), GUILayout.Height(m_SizeButton)))
                        {
                            m_KeepDisplay = true;
                        }
                    }
                    else
                    {
                        if (GUILayout.Button("Console", GUILayout.Width(m_SizeButton), GUILayout.Height(m_SizeButton)))
                        {
                            ConsolePlusScreen.ActivateDebuggerDevice(true, true); // For editor will add more complete log
                        }
                    }

                    GUILayout.EndVertical();


                    // This changes the same style instance used by the header label above, so the
                    // header must be drawn first.
                    fontStyle.fontSize = 15;
                    m_ScrollPos = GUILayout.BeginScrollView(m_ScrollPos);
                    // m_CurrentLogDisplay must be a valid index here. Update only sets it to
                    // values below m_Logs.Count.
                    GUILayout.Label(m_Logs[m_CurrentLogDisplay], fontStyle);
                    GUILayout.EndScrollView();

                    GUILayout.EndHorizontal();
                }
            }
        }

        /// <summary>
        /// Call this to enable error display logger
        /// </summary>
        /// <param name="aActivate">True to activate ONLY in non editor UNLESS <paramref name="aEvenIfInEditor"/> is true</param>
        /// <param name="aEvenIfInEditor">Whether or not it should activate even in editor. </param>
        public static void ActivateAlertError(bool aActivate, bool aEvenIfInEditor = false)
        {
            if (!IsInstantiate)
            {
                if (aActivate)
                {
                    // By default it activates only in player builds. In the editor,
                    // aEvenIfInEditor must be true.
                    if (aEvenIfInEditor || !Application.isEditor)
                    {
                        var logger = new GameObject("_AlertPopup");
                        logger.AddComponent<ConsolePlusAlert>();
                    }
                }
            }

            if (!aActivate && IsInstantiate)
            {
                // DestroyImmediate runs OnDestroy right away, which unsubscribes from logging in
                // the same call.
                DestroyImmediate(Instance.gameObject);
            }

        }

        /// <summary>
        /// Log4Net new logging event
        /// </summary>
        public void OnNewLoggingEvent(object aSender, ConsolePlusEvent aLogEvt)
        {
            // Only Error and Fatal events are cached. All other levels are ignored.
            switch (aLogEvt.LevelIndex)
            {
                case LevelIndices.Error:
                case LevelIndices.Fatal:
                    {
                        var output = new System.Text.StringBuilder();
                        ConsolePlusRendering.RenderLaidOutMessage(output, aLogEvt);

                        // Stack frames are rendered only when location information is present,
                        // since the renderer dereferences it.
                        if (aLogEvt.LocationInformation != null)
                        {
                            ConsolePlusRendering.RenderStackFrames(output, aLogEvt);
                        }
                        m_Logs.Add(output.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Time since last error logger
        /// </summary>
        private float m_CurrentTime = TIME_DISPLAY;
    }
}

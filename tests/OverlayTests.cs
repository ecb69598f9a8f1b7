using System;
using System.Collections.Generic;
using System.Linq;
using BelmeZa;
using UnityEngine;

namespace ConsolePlus.Tests
{
    /// <summary>
    /// Starts each test with an empty history and no overlay, and ends it with no overlay and the
    /// screen's public settings as they start.
    /// </summary>
    public abstract class OverlayTests : IDisposable
    {
        protected OverlayTests()
        {
            Dispose();
            Log4NetListener.ClearHistory();
        }

        public void Dispose()
        {
            ConsolePlusScreen.ActivateDebuggerDevice(false);
            ConsolePlusAlert.ActivateAlertError(false);
            ConsolePlusScreen.ShowConsole = true;
            ConsolePlusScreen.FocusLastEntry = true;
        }

        protected static readonly string NL = Environment.NewLine;

        /// <summary>
        /// An event located at Player.Jump, called from Game.Tick.
        /// </summary>
        internal static ConsolePlusEvent NewEvent(LevelIndices aLevel, string aMessage)
        {
            var lLocation = new LocationInfo(2) { ClassName = "Player", MethodName = "Jump", FileName = "Player.cs", LineNumber = "42" };
            lLocation.StackFrames[0] = new StackFrameItem { ClassName = "Player", MethodName = "Jump", FileName = "Player.cs", LineNumber = "42" };
            lLocation.StackFrames[1] = new StackFrameItem { ClassName = "Game", MethodName = "Tick", FileName = "Game.cs", LineNumber = "7" };
            return new ConsolePlusEvent
            {
                LevelIndex = aLevel,
                LoggerName = "Game",
                ThreadName = "Main",
                TimeStamp_ms = 12,
                RenderedMessage = aMessage,
                LaidOutMessage = "laid out " + aMessage,
                LocationInformation = lLocation
            };
        }

        protected static void Publish(LevelIndices aLevel, string aMessage)
        {
            Log4NetListener.PublishLoggingEvent(null, NewEvent(aLevel, aMessage));
        }

        /// <summary>
        /// Clicks, when given, what the last frame drew with that text, runs a frame and returns
        /// the texts it drew.
        /// </summary>
        protected static List<string> Frame(string aClick = null, int aOccurrence = 0)
        {
            if (aClick != null)
                StandInEngine.Click(aClick, aOccurrence);
            StandInEngine.RunFrame();
            return StandInEngine.Drawn.Select(aControl => aControl.Text).ToList();
        }

        /// <summary>
        /// The control the last frame drew whose text ends with aMessage.
        /// </summary>
        protected static DrawnControl Drawn(string aMessage)
        {
            return StandInEngine.Drawn.Single(aControl => aControl.Text.EndsWith(aMessage));
        }
    }
}

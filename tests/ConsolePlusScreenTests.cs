using System.Linq;
using BelmeZa;
using UnityEngine;
using Xunit;

namespace ConsolePlus.Tests
{
    public class ConsolePlusScreenTests : OverlayTests
    {
        /// <summary>
        /// Runs one frame so the screen's controls are drawn before a test clicks one.
        /// </summary>
        private static void Open()
        {
            ConsolePlusScreen.ActivateDebuggerDevice(true);
            Frame();
        }

        [Fact]
        public void ShowsTheReplayedHistoryAndNewEventsAsRenderedEntries()
        {
            Publish(LevelIndices.Warn, "before");
            ConsolePlusScreen.ActivateDebuggerDevice(true);
            Publish(LevelIndices.Info, "after");

            var lDrawn = Frame();

            // Both the replayed and the live event show: level mark, time in ms, thread, level and
            // logger, then the message on its own line.
            Assert.Contains("<color=orange>/!\\</color> 12ms [Main] WARN Game " + NL + "before", lDrawn);
            Assert.Contains("<color=green>(i)</color> 12ms [Main] INFO Game " + NL + "after", lDrawn);
        }

        [Fact]
        public void HideLeavesOnlyTheShowButtonUntilShownAgain()
        {
            Publish(LevelIndices.Info, "entry");
            Open();

            Frame("Hide");
            Assert.Equal(new[] { "Show" }, Frame());
            Frame("Show");
            Assert.Contains(Frame(), aText => aText.EndsWith("entry"));
        }

        [Fact]
        public void ProfilerTabHidesTheEntriesAndConsoleTabBringsThemBack()
        {
            Publish(LevelIndices.Info, "entry");
            Open();

            // The tab switch already shows in the frame that takes the click.
            Assert.DoesNotContain(Frame("Profiler"), aText => aText.EndsWith("entry"));
            Assert.Contains(Frame("Console"), aText => aText.EndsWith("entry"));
        }

        [Fact]
        public void OptionsTogglesTheOptionsWindowAndItsXClosesIt()
        {
            Open();

            Assert.Contains("Console Options", Frame("Options"));
            // Options toggles, so a second click closes the window again.
            Assert.DoesNotContain("Console Options", Frame("Options"));
            Frame("Options");
            // Index 1 picks the options window's X; the first X destroys the whole screen, as the
            // next test shows.
            Frame("X", 1);
            Assert.DoesNotContain("Console Options", Frame());
            Assert.True(ConsolePlusScreen.IsInstantiate);
        }

        [Fact]
        public void XAndDeactivationDestroyTheScreen()
        {
            Open();
            Frame("X");
            Assert.False(ConsolePlusScreen.IsInstantiate);
            Assert.Empty(Frame());

            Open();
            ConsolePlusScreen.ActivateDebuggerDevice(false);
            Assert.False(ConsolePlusScreen.IsInstantiate);
        }

        [Fact]
        public void FocusOnLastEntryTogglesTheFocus()
        {
            Open();
            Frame("Options");

            // The focus starts on, so the first click turns it off.
            Frame("Focus on Last Entry");
            Assert.False(ConsolePlusScreen.FocusLastEntry);
            Frame("Focus on Last Entry");
            Assert.True(ConsolePlusScreen.FocusLastEntry);
        }

        [Fact]
        public void ClearConsoleRemovesTheEntries()
        {
            Publish(LevelIndices.Info, "entry");
            Open();
            Frame("Options");

            Frame("Clear Console");

            Assert.DoesNotContain(Frame(), aText => aText.EndsWith("entry"));
        }

        [Fact]
        public void LocationAndCallStackTogglesReRenderTheEntries()
        {
            Publish(LevelIndices.Info, "entry");
            Open();
            Frame("Options");

            Frame("Show Class & Method");
            Frame("Show File & Line");
            Frame("Show Call Stack");

            Assert.Contains("<color=green>(i)</color> 12ms [Main] INFO Game [in Player.Jump() (Player.cs:42)] " + NL + "entry"
                + NL + "\tPlayer.Jump (Player.cs:42)" + NL + "\tGame.Tick (Game.cs:7)", Frame());
        }

        [Fact]
        public void FontSizeAndWordWrapChangeTheEntryStyle()
        {
            Publish(LevelIndices.Info, "entry");
            Open();
            Frame("Options");
            int lFontSize = Drawn("entry").Style.fontSize;

            Frame("A+");
            Frame("A+");
            Frame("A-");
            // Two A+ and one A- leave the font one step up.
            Frame("Word Wrap");

            Frame();
            Assert.Equal(lFontSize + 1, Drawn("entry").Style.fontSize);
            Assert.True(Drawn("entry").Style.wordWrap);
        }

        [Fact]
        public void TextColorGridSetsTheLogTextColor()
        {
            Publish(LevelIndices.Info, "entry");
            Open();
            Frame("Options");

            // The grid labels are rich text, so the whole tagged text names the control.
            Frame("<color=#FF0000FF>Red</color>");
            try
            {
                Assert.Equal(Color.red, ConsolePlusScreen.LogTextColor);
                Frame();
                Assert.Equal(Color.red, Drawn("entry").Style.normal.textColor);
            }
            finally
            {
                // LogTextColor is static; green is set again for the tests that follow.
                Frame("<color=#00FF00FF>Green</color>");
            }
            Assert.Equal(Color.green, ConsolePlusScreen.LogTextColor);
        }

        [Fact]
        public void LevelFilterHidesALevelAndBringsItBackWithWhatArrivedMeanwhile()
        {
            Publish(LevelIndices.Debug, "first");
            Publish(LevelIndices.Info, "kept");
            Open();
            // Click needs the filter's whole label, so it is found by its start.
            string lDebugFilter = Frame("Options").First(aText => aText.StartsWith("DEBUG"));

            Frame(lDebugFilter);
            try
            {
                // An event of the hidden level must be kept too: it shows once the level is shown
                // again.
                Publish(LevelIndices.Debug, "second");
                var lDrawn = Frame();
                Assert.DoesNotContain(lDrawn, aText => aText.EndsWith("first") || aText.EndsWith("second"));
                Assert.Contains(lDrawn, aText => aText.EndsWith("kept"));
            }
            finally
            {
                Frame(lDebugFilter);
            }
            var lRestored = Frame();
            Assert.Contains(lRestored, aText => aText.EndsWith("first"));
            Assert.Contains(lRestored, aText => aText.EndsWith("second"));
        }

        [Fact]
        public void LocationAndCallStackShowOnlyFromTheirThresholdsAndWithADetailFlag()
        {
            Publish(LevelIndices.Warn, "warn");
            Publish(LevelIndices.Error, "error");
            Open();
            // With both thresholds at Error, the Warn entry gets neither location nor call stack.
            ConsolePlusScreen.Instance.ShowLocInfoThreshold = LevelIndices.Error;
            ConsolePlusScreen.Instance.ShowCallStackThreshold = LevelIndices.Error;
            Frame("Options");

            Frame("Show Call Stack");
            // The call stack alone adds nothing: it needs a location flag as well.
            Assert.DoesNotContain("\t", Frame().Single(aText => aText.EndsWith("error")));

            Frame("Show File & Line");
            var lDrawn = Frame();
            Assert.Contains(lDrawn, aText => aText.EndsWith("WARN Game " + NL + "warn"));
            // Frames show only file and line, as the class and method flag is off.
            Assert.Contains("ERROR Game [in (Player.cs:42)] " + NL + "error" + NL + "\t(Player.cs:42)" + NL + "\t(Game.cs:7)",
                lDrawn.Single(aText => aText.Contains("error")));
        }
    }
}

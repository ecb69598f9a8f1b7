using BelmeZa;
using UnityEngine;
using Xunit;

namespace ConsolePlus.Tests
{
    public class ConsolePlusAlertTests : OverlayTests
    {
        [Fact]
        public void KeepsOnlyErrorAndFatalEventsAndShowsTheFirst()
        {
            Publish(LevelIndices.Debug, "debug");
            Publish(LevelIndices.Info, "info");
            Publish(LevelIndices.Warn, "warn");
            Publish(LevelIndices.Error, "error");
            ConsolePlusAlert.ActivateAlertError(true);
            // A second activation must not start a second alert, else more than four texts would
            // be drawn.
            ConsolePlusAlert.ActivateAlertError(true);
            Publish(LevelIndices.Fatal, "fatal");

            var lDrawn = Frame();

            Assert.Equal(4, lDrawn.Count);
            // Only the Error and the Fatal event count; the Fatal one came after activation and is
            // still added.
            Assert.Equal("1 / 2", lDrawn[0]);
            Assert.Equal("Close", lDrawn[1]);
            // The countdown has one decimal and the culture's separator, from 10 down, e.g. "9.8"
            // or "9,8".
            Assert.Matches(@"^(10|\d)[.,]\d$", lDrawn[2]);
            Assert.Equal("laid out error" + NL + "\tPlayer.Jump (Player.cs:42)" + NL + "\tGame.Tick (Game.cs:7)", lDrawn[3]);
        }

        [Fact]
        public void CloseMovesToTheNextLogAndNewErrorsAreAdded()
        {
            Publish(LevelIndices.Error, "first");
            Publish(LevelIndices.Error, "second");
            ConsolePlusAlert.ActivateAlertError(true);
            Frame();

            // Close leaves the log shown and moves to the next; once the last is closed, nothing
            // is drawn.
            Frame("Close");
            Assert.Equal("2 / 2", Frame()[0]);
            Frame("Close");
            Assert.Empty(Frame());

            // A new error after all were closed still counts in the total, shown as the third of
            // three.
            Publish(LevelIndices.Fatal, "third");
            var lDrawn = Frame();
            Assert.Equal("3 / 3", lDrawn[0]);
            Assert.EndsWith("third" + NL + "\tPlayer.Jump (Player.cs:42)" + NL + "\tGame.Tick (Game.cs:7)", lDrawn[3]);
        }

        [Fact]
        public void CountdownPinsThePanelAndConsoleOpensTheScreenThatHidesTheAlert()
        {
            Publish(LevelIndices.Error, "error");
            ConsolePlusAlert.ActivateAlertError(true);
            var lBefore = Frame();
            // The third text drawn is the countdown; clicking it pins the panel.
            string lCountdown = lBefore[2];

            // The click lands on controls laid out before the pin, so that frame draws no more.
            Assert.Equal(lBefore.Count, Frame(lCountdown).Count);
            // Once pinned, a Console button stands where the countdown was.
            Assert.Equal(new[] { "1 / 1", "Close", "Console" }, Frame().GetRange(0, 3));

            Frame("Console");
            Assert.True(ConsolePlusScreen.IsInstantiate);
            Assert.DoesNotContain("1 / 1", Frame());
        }

        [Fact]
        public void ColorAlertTextSetsTheTextColour()
        {
            Publish(LevelIndices.Error, "error");
            ConsolePlusAlert.ActivateAlertError(true);
            ConsolePlusAlert.ColorAlertText = Color.blue;
            try
            {
                Frame();
                Assert.Equal(Color.blue, Drawn("1 / 1").Style.normal.textColor);
            }
            finally
            {
                // ColorAlertText is static, so red is put back for the tests that follow.
                ConsolePlusAlert.ColorAlertText = Color.red;
            }
        }

        [Fact]
        public void DeactivationDestroysTheAlertAndStopsItsEvents()
        {
            ConsolePlusAlert.ActivateAlertError(true);
            ConsolePlusAlert.ActivateAlertError(false);

            // Published after deactivation, this error reaches no alert.
            Publish(LevelIndices.Error, "error");

            Assert.False(ConsolePlusAlert.IsInstantiate);
            Assert.Empty(Frame());
        }
    }
}

using System.Text;
using BelmeZa;
using Xunit;

namespace ConsolePlus.Tests
{
    public class ConsolePlusRenderingTests
    {
        /// <summary>
        /// Both parts share one bracket and a trailing space; with neither flag nothing is written,
        /// not even the space.
        /// </summary>
        [Theory]
        [InlineData(true, true, "[in Player.Jump() (Player.cs:42)] ")]
        [InlineData(true, false, "[in Player.Jump()] ")]
        [InlineData(false, true, "[in (Player.cs:42)] ")]
        [InlineData(false, false, "")]
        public void LocationInfoShowsThePartsItsFlagsAskFor(bool aShowClassAndMethodNames, bool aShowFileNameAndLineNumber, string aExpected)
        {
            var lOutput = new StringBuilder();
            ConsolePlusRendering.RenderLocationInfo(lOutput, OverlayTests.NewEvent(LevelIndices.Error, "error"), aShowClassAndMethodNames, aShowFileNameAndLineNumber);
            Assert.Equal(aExpected, lOutput.ToString());
        }

        [Fact]
        public void StackFramesTakeOneTabIndentedLineEach()
        {
            var lOutput = new StringBuilder();
            ConsolePlusRendering.RenderStackFrames(lOutput, OverlayTests.NewEvent(LevelIndices.Error, "error"));
            // Line ends are reduced to "\n" so the test holds where NewLine is "\r\n".
            Assert.Equal("\n\tPlayer.Jump (Player.cs:42)\n\tGame.Tick (Game.cs:7)", lOutput.ToString().Replace("\r\n", "\n"));
        }
    }
}

using System.Text;
using BelmeZa;
using Xunit;

namespace ConsolePlus.Tests
{
    public class ConsolePlusRenderingTests
    {
        private static ConsolePlusEvent NewEventWithTwoFrames()
        {
            var lLocation = new LocationInfo(2) { ClassName = "Player", MethodName = "Jump", FileName = "Player.cs", LineNumber = "42" };
            lLocation.StackFrames[0] = new StackFrameItem { ClassName = "Player", MethodName = "Jump", FileName = "Player.cs", LineNumber = "42" };
            lLocation.StackFrames[1] = new StackFrameItem { ClassName = "Game", MethodName = "Tick", FileName = "Game.cs", LineNumber = "7" };
            return new ConsolePlusEvent { LocationInformation = lLocation };
        }

        [Theory]
        [InlineData(true, true, "[in Player.Jump() (Player.cs:42)] ")]
        [InlineData(true, false, "[in Player.Jump()] ")]
        [InlineData(false, true, "[in (Player.cs:42)] ")]
        [InlineData(false, false, "")]
        public void LocationInfoShowsThePartsItsFlagsAskFor(bool aShowClassAndMethodNames, bool aShowFileNameAndLineNumber, string aExpected)
        {
            var lOutput = new StringBuilder();
            ConsolePlusRendering.RenderLocationInfo(lOutput, NewEventWithTwoFrames(), aShowClassAndMethodNames, aShowFileNameAndLineNumber);
            Assert.Equal(aExpected, lOutput.ToString());
        }

        [Fact]
        public void StackFramesTakeOneTabIndentedLineEach()
        {
            var lOutput = new StringBuilder();
            ConsolePlusRendering.RenderStackFrames(lOutput, NewEventWithTwoFrames());
            Assert.Equal("\n\tPlayer.Jump (Player.cs:42)\n\tGame.Tick (Game.cs:7)", lOutput.ToString().Replace("\r\n", "\n"));
        }
    }
}

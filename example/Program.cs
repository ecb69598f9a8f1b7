// Does the host's part, as a game would: publishes log events, starts the error alert and the
// console screen, runs frames on the stand-in engine, clicking now and then, and prints what each
// frame drew.
using System;
using System.Linq;
using BelmeZa;
using UnityEngine;

// Sends one event with a one-frame location through the listener, as the logging bridge would.
static void Publish(LevelIndices aLevel, string aLoggerName, string aMessage)
{
    var lLocation = new LocationInfo(1) { ClassName = "Game", MethodName = "Update", FileName = "Game.cs", LineNumber = "42" };
    lLocation.StackFrames[0] = new StackFrameItem { ClassName = "Game", MethodName = "Update", FileName = "Game.cs", LineNumber = "42" };
    Log4NetListener.PublishLoggingEvent(null, new ConsolePlusEvent
    {
        LevelIndex = aLevel,
        LoggerName = aLoggerName,
        ThreadName = "Main",
        TimeStamp = DateTime.Now,
        TimeStamp_ms = (long)(Time.realtimeSinceStartup * 1000),
        RenderedMessage = aMessage,
        LaidOutMessage = aLevel.ToString().ToUpperInvariant() + " " + aLoggerName + " - " + aMessage,
        LocationInformation = lLocation
    });
}

static void RunFrame(string aTitle)
{
    StandInEngine.RunFrame();
    Console.WriteLine("--- frame: " + aTitle);
    foreach (DrawnControl lControl in StandInEngine.Drawn)
    {
        string lText = lControl.Clickable ? "[" + lControl.Text + "]" : lControl.Text;
        Console.WriteLine("  " + lText.Replace("\n", "\n    "));
    }
}

Publish(LevelIndices.Debug, "Game", "Level 1 loaded");
Publish(LevelIndices.Info, "Game.Audio", "Music started");
Publish(LevelIndices.Warn, "Game.Physics", "Slow frame: 40 ms");
Publish(LevelIndices.Error, "Game.Net", "Connection lost");

ConsolePlusAlert.ActivateAlertError(true);
RunFrame("error alert");

ConsolePlusScreen.ActivateDebuggerDevice(true);
RunFrame("console opened, history replayed; the alert hides behind it");

Publish(LevelIndices.Fatal, "Game.Save", "Save file is corrupt");
StandInEngine.Click("Options");
RunFrame("a new event, and Options clicked");

// Click needs a control's whole text, so the filter's label is looked up by its start in the frame
// just drawn.
StandInEngine.Click(StandInEngine.Drawn.First(aControl => aControl.Text.StartsWith("DEBUG")).Text);
RunFrame("DEBUG filter turned off");
// The title of the frame before says the filter was turned off; only this second frame is titled
// as showing the DEBUG entries hidden.
RunFrame("DEBUG entries hidden");

using System;


namespace BelmeZa
{
  /// <summary>
  /// One call of the stack that led to a log entry: a location (class, method, file and line,
  /// "?" until set) whose own StackFrames stay empty.
  /// </summary>
  [Serializable]
  public class StackFrameItem : LocationInfo
  {
  }
}

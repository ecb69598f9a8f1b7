using System;


namespace BelmeZa
{
  /// <summary>
  /// One call of the stack that led to a log entry, with the same parts as <see cref="LocationInfo"/>.
  /// </summary>
  [Serializable]
  public class StackFrameItem
  {
    private string mClassName;
    private string mMethodName;
    private string mFileName;
    private string mLineNumber;

    /// <summary>
    /// Type of the call, e.g. "MyClass"
    /// </summary>
    public string ClassName
    {
      get { return mClassName; }
      set { mClassName = value; }
    }
    /// <summary>
    /// Function of the call, e.g. "MyFunction"
    /// </summary>
    public string MethodName
    {
      get { return mMethodName; }
      set { mMethodName = value; }
    }
    /// <summary>
    /// Source file of the call, e.g. "MyClass.cs"
    /// </summary>
    public string FileName
    {
      get { return mFileName; }
      set { mFileName = value; }
    }
    /// <summary>
    /// Line number of the call
    /// </summary>
    public string LineNumber
    {
      get { return mLineNumber; }
      set { mLineNumber = value; }
    }
  }
}

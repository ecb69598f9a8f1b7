using System;


namespace BelmeZa
{
  /// <summary>
  /// Custom Location Information for more complete or proper formatting
  /// This is just a straightforward object that encapsulates the to-be-rendered location information
  /// Separating this from the standard log4net class allows for proper edge case validation,
  /// fault-tolerant defaults and more.
  /// </summary>
  [Serializable]
  public class LocationInfo
  {
    /// <summary>
    /// The "?" shown for any location part that was never set.
    /// </summary>
    private const string NA = "?";

    /// <summary>
    /// Types, e.g. "MyClass"
    /// </summary>
    private string mClassName;
    /// <summary>
    /// Function, e.g. "MyFunction"
    /// </summary>
    private string mMethodName;
    /// <summary>
    /// Source file name, e.g. "MyClass.cs"
    /// </summary>
    private string mFileName;
    /// <summary>
    /// Line number of the particular invocation
    /// </summary>
    private string mLineNumber;
    /// <summary>
    /// Custom class for displaying more detailed stack frame in the console
    /// </summary>
    private StackFrameItem[] mStackFrames;

    /// <summary>
    /// Proper naming for Types, e.g. "MyClass"
    /// </summary>
    public string ClassName
    {
      get { return mClassName; }
      set { mClassName = value; }
    }
    /// <summary>
    /// Proper naming of functions, e.g. "MyFunction"
    /// </summary>
    public string MethodName
    {
      get { return mMethodName; }
      set { mMethodName = value; }
    }
    /// <summary>
    /// Proper naming of a source file, e.g. "MyClass.cs"
    /// </summary>
    public string FileName
    {
      get { return mFileName; }
      set { mFileName = value; }
    }
    /// <summary>
    /// Proper naming of a source's line number of the particular invocation
    /// </summary>
    public string LineNumber
    {
      get { return mLineNumber; }
      set { mLineNumber = value; }
    }
    /// <summary>
    /// Get the calls that lead to this particular log entry
    /// </summary>
    public StackFrameItem[] StackFrames { get { return mStackFrames; } }

    /// <summary>
    /// Initialize /w NA defaults
    /// </summary>
    public LocationInfo()
    {
      mClassName = NA;
      mMethodName = NA;
      mFileName = NA;
      mLineNumber = NA;

      // Empty array rather than null, so code walking the frames needs no null check.
      mStackFrames = new StackFrameItem[0];
    }
    /// <summary>
    /// Location Information that can be customized independently of log4net built-in objects (i.e. filling in defaults when edge cases)
    /// </summary>
    /// <param name="aCallStackSize"></param>
    public LocationInfo(int aCallStackSize)
    {
      mClassName = NA;
      mMethodName = NA;
      mFileName = NA;
      mLineNumber = NA;

      // A negative size throws OverflowException.
      mStackFrames = new StackFrameItem[aCallStackSize];

    }
  }
}

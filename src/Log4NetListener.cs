using System;
using System.Collections.Generic;


namespace BelmeZa
{
  /// <summary>
  /// static event broker for the ConsolePlus hierachical logging console.
  /// </summary>
  public static class Log4NetListener
  {
    /// <summary>
    /// Holds the same number of entries as the screen's LOG_CAPACITY, so a new screen can replay a
    /// full history.
    /// </summary>
    private const int MAX_HISTORY_SIZE = 1024;

    /// <summary>
    /// Stores last events so UI client can re-initialize and re-display events.
    /// </summary>
    private static readonly Queue<ConsolePlusEvent> mHistory = new Queue<ConsolePlusEvent>(MAX_HISTORY_SIZE);

    #region Observer Pattern #1 - Publish/Subscribe for Logging Events
    private static event Action<object, ConsolePlusEvent> LoggingEventNotifications;
    /// <summary>
    /// History is recorded even with no subscribers, so a console created later still shows earlier
    /// events.
    /// </summary>
    public static void PublishLoggingEvent(object aSender, ConsolePlusEvent aLoggingEvent)
    {
      // Events may be published from several threads, so the history and the subscribers are
      // reached by one publisher at a time.
      lock (mHistory)
      {
        // Drops the oldest entry once the limit is reached, keeping at most MAX_HISTORY_SIZE.
        if (mHistory.Count >= MAX_HISTORY_SIZE)
          mHistory.Dequeue();
        mHistory.Enqueue(aLoggingEvent);

        // A subscriber that throws stops the rest from being called, and the exception reaches the
        // publisher.
        if (LoggingEventNotifications != null) 
          LoggingEventNotifications(aSender, aLoggingEvent);
      }
    }

    public static void SubscribeToLoggingEvents(Action<object, ConsolePlusEvent> aCallback)
    {
      LoggingEventNotifications += aCallback;
    }

    public static void UnsubscribeFromLoggingEvents(Action<object, ConsolePlusEvent> aCallback)
    {
      LoggingEventNotifications -= aCallback;
    }
    #endregion // Observer Pattern #1

    /// <summary>
    /// Returns a copy, so callers may walk it while new events are published.
    /// </summary>
    public static ICollection<ConsolePlusEvent> GetHistory() { lock (mHistory) return mHistory.ToArray(); }

    public static void ClearHistory() { lock (mHistory) mHistory.Clear(); }

    // this is interesting - it could be used to create more sophisticated logging console.
    // for now, this is just cute.
    #region Observer Pattern #2
    private static event Action<object, string> LoggerCreationEventNotifications;
    public static void PublishLoggerCreationEvent(object aSender, string aLoggerName)
    {
      if (LoggerCreationEventNotifications != null)
        LoggerCreationEventNotifications(aSender, aLoggerName);
    }

    public static void SubscribeToLoggerHierarchyChanges(Action<object, string> aCallback)
    {
      LoggerCreationEventNotifications += aCallback;
    }

    public static void UnsubscribeFromLoggerHierarchyChanges(Action<object, string> aCallback)
    {
      LoggerCreationEventNotifications -= aCallback;
    }
    #endregion // Observer Pattern #2

    public static Func<object, IList<string>> OnGetLoggerNames;
    /// <summary>
    /// Returns null when no provider is set; callers must check before use.
    /// </summary>
    public static IList<string> GetCurrentLoggerNames()
    {
      IList<string> lCurrentLoggers = null;
      if (OnGetLoggerNames != null) 
        lCurrentLoggers = OnGetLoggerNames(null);
      return lCurrentLoggers;
    }
  }
}

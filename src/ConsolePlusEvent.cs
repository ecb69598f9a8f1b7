using System;

using UnityEngine;

namespace BelmeZa
{
    /// <summary>
    /// The internal representation of logging events. When an affected <see cref="ConsolePlusAppender"/>
    /// instance is written to, a <see cref="LoggingEvent"/> instance is converted into a
    /// <see cref="ConsolePlusEvent"/> instance.
    /// 
    /// This class is serializable.
    /// </summary>
    [Serializable]
    public class ConsolePlusEvent
    {
        #region public properties

        /// <summary>
        /// Gets the name of the logger that logged the event.
        /// </summary>
        /// <value>
        /// The name of the logger that logged the event.
        /// </value>
        public string LoggerName { get { return mLoggerName; } set { mLoggerName = value; } }

        /// <summary>
        /// Gets the message, rendered through the <see cref="ConsolePlusAppender.Layout"/>.
        /// </summary>
        /// <value>
        /// The event message rendered through the <see cref="ConsolePlusAppender.Layout"/>.
        /// </value>
        public string RenderedMessage { get { return mRenderedMessage; } set { mRenderedMessage = value; } }

        /// <summary>
        /// Gets the name of the thread in which the event was logged.
        /// </summary>
        /// <value>
        /// The name of the thread in which the event was logged.
        /// </value>
        public string ThreadName { get { return mThreadName; } set { mThreadName = value; } }

        /// <summary>
        /// Gets the time the event was logged.
        /// </summary>
        /// <value>
        /// The time the event was logged.
        /// </value>
        public DateTime TimeStamp { get { return mTimeStamp; } set { mTimeStamp = value; } }


        /// <summary>
        /// Gets the time the event was logged, measured in milliseconds since the
        /// program started.
        /// </summary>
        /// <value>
        /// The number of milliseconds elapsed from program start to the time the
        /// event was logged.
        /// </value>
        public long TimeStamp_ms { get { return mTimeStamp_ms; } set { mTimeStamp_ms = value; } }

        /// <summary>
        /// Gets general location information about the location of the issued log event.
        /// </summary>
        /// <value>
        /// Gets the <see cref="LocationInfo"/> for the caller.
        /// </value>
        public LocationInfo LocationInformation { get { return mLocationInformation; } set { mLocationInformation = value; } }

        /// <summary>
        /// Gets the exception object 
        /// </summary>
        /// <value>
        /// Gets the <see cref="Exception"/> exception associated with this log message
        /// </value>
        public Exception ExceptionObject { get { return mExceptionObject; } set { mExceptionObject = value; } }

        /// <summary>
        /// Gets the user name of the context.
        /// </summary>
        /// <value>
        /// The user name of the context
        /// </value>
        public string UserName { get { return mUserName; } set { mUserName = value; } }

        /// <summary>
        /// Gets the domain of the current context.
        /// </summary>
        /// <value>
        /// The domain of the current context
        /// </value>
        public string Domain { get { return mDomain; } set { mDomain = value; } }

        /// <summary>
        /// Gets the principal or identity of the current context.
        /// </summary>
        /// <value>
        /// The principal or identity of the current context
        /// </value>
        public string Identity { get { return mIdentity; } set { mIdentity = value; } }

        #endregion

        #region unsupport api

        /// <summary>
        /// Raw property for <see cref="RenderedMessage"/>
        /// </summary>
        public string LaidOutMessage { get { return mLaidOutMessage; } set { mLaidOutMessage = value; } }

        /// <summary>
        /// Raw property for <see cref="UnityContext"/>
        /// </summary>
        public UnityEngine.Object UnityContext { get { return mUnityContext; } set { mUnityContext = value; } }

        /// <summary>
        /// Raw property for <see cref="LevelDisplayName"/>
        /// </summary>
        public LevelIndices LevelIndex { get { return mLevelIndex; } set { mLevelIndex = value; } }

        /// <summary>
        /// The array is indexed by the enum's integer value. This assumes LevelIndices maps 0 to 4
        /// in the order DEBUG, INFO, WARN, ERROR, FATAL. Any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string LevelDisplayName { get { return mLevelNames[(int)mLevelIndex]; } }

        /// <summary>
        /// Level names
        /// </summary>
        private static readonly string[] mLevelNames = new string[] { "DEBUG", "INFO", "WARN", "ERROR", "FATAL" };

        #endregion

        #region private storage
        
        
        private string mLaidOutMessage;
        private UnityEngine.Object mUnityContext;
        
        private LevelIndices mLevelIndex;

        private string mLoggerName;
        
        private string mRenderedMessage;
        
        private string mThreadName;
        
        /// <summary>
        /// Both timestamps are stored separately. TimeStamp_ms counts from program start, while
        /// TimeStamp is a calendar time.
        /// </summary>
        private DateTime mTimeStamp; 
        private long mTimeStamp_ms;
        
        private LocationInfo mLocationInformation;
        
        private Exception mExceptionObject;
        
        private string mUserName;
        
        private string mDomain;
        
        private string mIdentity;

        #endregion
    }
}

/*
 * Static helpers that each append one piece of a ConsolePlusEvent to a caller's StringBuilder, so
 * a log line is built by calling them in sequence. Most append a field followed by a space, so the
 * caller can chain them without adding separators. The alerter calls RenderLaidOutMessage, then
 * RenderStackFrames only when LocationInformation is set. The location and stack-frame helpers
 * read LocationInformation and need it to be non-null.
 */
using System.Text;

namespace BelmeZa
{
    public static class ConsolePlusRendering
    {
        public static void RenderLaidOutMessage(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append(aLogEvt.LaidOutMessage);
        }

        public static void RenderTimeStamp_ms(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append(aLogEvt.TimeStamp_ms).Append("ms ");
        }

        public static void RenderThreadName(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append("[").Append(aLogEvt.ThreadName).Append("] ");
        }

        public static void RenderLevel(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append(aLogEvt.LevelDisplayName).Append(" ");
        }

        public static void RenderLoggerName(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append(aLogEvt.LoggerName).Append(" ");
        }

        /// <summary>
        /// Add "in (namespace.method aboslute path to file:line number) " after the logger name
        /// </summary>
        public static void RenderLocationInfo(StringBuilder aOutput, ConsolePlusEvent aLogEvt, bool aShowClassAndMethodNames = true, bool aShowFileNameAndLineNumber = true)
        {
            // With both flags false nothing is appended, not even the brackets.
            if (aShowClassAndMethodNames || aShowFileNameAndLineNumber)
            {
                aOutput.Append("[in ");

                if (aShowClassAndMethodNames)
                {
                    RenderClassAndMethodNames(aOutput, aLogEvt);
                    if (aShowFileNameAndLineNumber) aOutput.Append(" ");
                }

                if (aShowFileNameAndLineNumber)
                {
                    aOutput.Append("(");
                    RenderFileNameAndLineNumber(aOutput, aLogEvt);
                    aOutput.Append(")");
                }

                aOutput.Append("] ");
            }
        }

        /// <summary>
        /// Unlike RenderLocationInfo, this writes no "[in" prefix, no brackets and no trailing
        /// space, because each frame already sits on its own line. With both flags false it appends
        /// nothing.
        /// </summary>
        public static void RenderStackFrameItem(StringBuilder aOutput, StackFrameItem aStackFrameItem, bool aShowClassAndMethodNames = true, bool aShowFileNameAndLineNumber = true)
        {
            if (aShowClassAndMethodNames)
            {
                RenderClassAndMethodNames(aOutput, aStackFrameItem);
                if (aShowFileNameAndLineNumber) aOutput.Append(" ");
            }

            if (aShowFileNameAndLineNumber)
            {
                aOutput.Append("(");
                RenderFileNameAndLineNumber(aOutput, aStackFrameItem);
                aOutput.Append(")");
            }
        }

        public static void RenderClassAndMethodNames(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            // This event overload adds "()" after the method name, but the stack-frame overload
            // below does not.
            aOutput.Append(aLogEvt.LocationInformation.ClassName).Append(".").Append(aLogEvt.LocationInformation.MethodName).Append("()");
        }

        public static void RenderClassAndMethodNames(StringBuilder aOutput, StackFrameItem aStackFrameItem)
        {
            aOutput.Append(aStackFrameItem.ClassName).Append(".").Append(aStackFrameItem.MethodName);
        }

        public static void RenderFileNameAndLineNumber(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append(aLogEvt.LocationInformation.FileName).Append(":").Append(aLogEvt.LocationInformation.LineNumber);
        }

        public static void RenderFileNameAndLineNumber(StringBuilder aOutput, StackFrameItem aStackFrameItem)
        {
            aOutput.Append(aStackFrameItem.FileName).Append(":").Append(aStackFrameItem.LineNumber);
        }

        public static void RenderMessage(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            // The message starts on a new line, after any header fields already appended.
            aOutput.AppendLine()
                  .Append(aLogEvt.RenderedMessage);
        }

        public static void RenderStackFrames(StringBuilder aOutput, ConsolePlusEvent aLogEvt, bool aShowClassAndMethodNames = true, bool aShowFileNameAndLineNumber = true)
        {


            // Each frame goes on its own tab-indented line, so the block starts with a line break.
            // An empty frame array appends nothing.
            StackFrameItem[] frames = aLogEvt.LocationInformation.StackFrames;
            for (int i = 0; i < frames.Length; i++)
            {
                aOutput.AppendLine().Append("\t");
                RenderStackFrameItem(aOutput, frames[i], aShowClassAndMethodNames, aShowFileNameAndLineNumber);
            }


        }

        /// <summary>
        /// Domain, UserName and Identity all use the same "Label: value " shape, which keeps them
        /// chainable like the other helpers.
        /// </summary>
        public static void RenderDomain(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append("Domain: ").Append(aLogEvt.Domain).Append(" ");
        }

        public static void RenderUserName(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append("UserName: ").Append(aLogEvt.UserName).Append(" ");
        }

        public static void RenderIdentity(StringBuilder aOutput, ConsolePlusEvent aLogEvt)
        {
            aOutput.Append("Identity: ").Append(aLogEvt.Identity).Append(" ");
        }
    }
}

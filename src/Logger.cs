/*
 * Writes messages, exceptions and optional trace entries for one application name through Config's
 * logging calls.
 */
using System;
using Calrevel.Common;

namespace Calrevel.Web
{
    public class Logger : ILogger
    {
        private readonly string _appName;
        private readonly bool _isTraceLoggingEnabled;

        public Logger(string appName, bool isTraceLoggingEnabled = false)
        {
            _appName = appName;
            _isTraceLoggingEnabled = isTraceLoggingEnabled;
        }

        public void LogException(Exception ex)
        {
            // Exception.ToString includes the type, message, stack trace and inner exceptions.
            LogMessage(ex.ToString());
        }

        public void LogMessage(string message)
        {
            // The single message goes in the message argument with a null list, and LogMessages
            // passes the reverse.
            Config.LogMessage(_appName, message, null);
        }

        public void LogMessage(string message, Exception ex)
        {
            LogMessage(string.Format("{0}{1}Exception: {2}", message, Environment.NewLine, ex));
        }

        public void LogMessages(string[] messages)
        {
            Config.LogMessage(_appName, null, messages);
        }

        public void LogTrace(string codeMember, string codeStage, string traceMessage)
        {
            // Tracing is fixed at construction, and when it is off, trace calls return without
            // touching Config.
            if (!_isTraceLoggingEnabled)
            {
                return;
            }

            Config.LogTraceMessage(_appName, codeMember, codeStage, traceMessage);            
        }
    }
}

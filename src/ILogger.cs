/*
 * Logging contract covering exceptions, single or batched messages, a message paired with its
 * exception, and trace entries tagged with code member and stage.
 */
using System;

namespace Calrevel.Web
{
    public interface ILogger
    {
        void LogException(Exception ex);
        void LogMessage(string message);
        void LogMessage(string message, Exception ex);
        void LogMessages(string[] message);
        void LogTrace(string codeMember, string codeStage, string traceMessage);
    }
}

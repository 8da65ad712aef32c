/*
 * Logs one severity per method, each taking a component name and a message; LogError also has an
 * overload that takes the causing exception.
 */
using System;

namespace Omron.Common.DataModel
{
    public interface ICALogger
    {
        bool UseOriginalFormat { get; set; }
        void LogInfo(string component, string msg);
        void LogError(string component, string msg);
        void LogError(string component, string msg, Exception cause);
        void LogWarning(string component, string msg);
        void LogDebug(string component, string msg);
    }
}

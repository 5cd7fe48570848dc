using System;
using System.Diagnostics;

namespace zalveRen.Core.Error
{
    /// <summary>
    /// Logs exceptions that the code catches and does not rethrow, through System.Diagnostics.Trace,
    /// so the listeners set in the application's configuration receive them.
    /// </summary>
    public static class ExceptionUtility
    {
        public static void LogException(Exception ex, string source)
        {
            Trace.TraceError("{0:u} {1}: {2}", DateTime.UtcNow, source, ex);
        }
    }
}

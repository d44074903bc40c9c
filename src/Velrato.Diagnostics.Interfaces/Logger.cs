/*
 * Static logging facade that forwards each write to a replaceable ILoggerService.
 * ResetLoggerInstance sets the default SimpleLoggerService, and the priorities reuse
 * SimpleCheckerService's constants.
 */
using System.Diagnostics;

namespace Velrato.Diagnostics.Interfaces
{
    public sealed class Logger
    {
        private static ILoggerService loggerImpl;

        static Logger()
        {
            ResetLoggerInstance();
        }

        private Logger()
        {
        }

        public static ILoggerService LoggerImpl
        {
            get => loggerImpl;
            set => loggerImpl = value;
        }

        public static void ResetLoggerInstance() => LoggerImpl = new SimpleLoggerService();

        [Conditional("DEBUG")]
        public static void WriteDebug(string message) => LoggerImpl.WriteLogEntry(SimpleCheckerService.DEBUG, message);

        /// <summary>
        /// The value 10 sits below the default logger's stack-trace threshold of 50, so information
        /// entries, like debug ones at 0, carry no trace.
        /// </summary>
        public static void WriteInformation(string message) => LoggerImpl.WriteLogEntry(10, message);

        public static void WriteWarning(string message) =>
            LoggerImpl.WriteLogEntry(SimpleCheckerService.WARNING, message);

        public static void WriteError(string message) => LoggerImpl.WriteLogEntry(SimpleCheckerService.ERROR, message);
    }
}

/*
 * Default checker that validates arguments and maps assertion priorities to logging or throwing.
 * It writes every message through the static Logger, so output goes to whatever Logger.LoggerImpl
 * holds.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Velrato.Diagnostics.Interfaces
{
    internal class SimpleCheckerService : ICheckerService
    {
        #region Constants

        public const int DEBUG = 0;
        public const int ERROR = 1000;
        public const int WARNING = 100;

        #endregion Constants

        public void ArgumentNotNull(object arg, string argsName)
        {
            // A null string fails the is-test and falls through to the null branch below. This
            // branch therefore only catches the empty string, which is rejected like null but
            // without the debug stack dump.
            if (arg is string)
            {
                if (string.IsNullOrEmpty(arg as string))
                {
                    Logger.WriteError("ArgumentNotNull: " + argsName);
                    throw new ArgumentNullException(argsName);
                }
            }

            if (arg == null)
            {
                // The stack trace is built only where DEBUG is defined, because WriteDebug is
                // conditional and its argument is then not evaluated.
                Logger.WriteDebug(string.Concat(new StackTrace().GetFrames().Select(f => f + "\n")));
                Logger.WriteError("ArgumentNotNull: " + argsName);
                throw new ArgumentNullException(argsName);
            }
        }

        // 1000
        public void AssertException(bool condition, string message)
        {
            if (!condition)
            {
                Logger.WriteError(message);
                throw new Exception(message);
            }
        }

        // 100
        public void AssertWarning(bool condition, string message)
        {
            if (!condition)
            {
                Logger.WriteWarning(message);
            }
        }

        // 0
        public void AssertDebug(bool condition, string message)
        {
            if (!condition)
            {
                Logger.WriteDebug(message);
            }
        }

        public void Assert(int priority, bool condition, string message)
        {
            switch (priority)
            {
                case WARNING:
                    AssertWarning(condition, message);
                    break;

                case ERROR:
                    AssertException(condition, message);
                    break;

                case DEBUG:
                    AssertDebug(condition, message);
                    break;

                // Any other priority, such as Logger's information level 10, is treated as an
                // error, so a false condition throws.
                default:
                    AssertException(condition, message);
                    break;
            }
        }
    }
}

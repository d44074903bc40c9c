/*
 * Static entry point for argument and assertion checks that forwards every call to a swappable
 * ICheckerService, which the static constructor sets to SimpleCheckerService. Its priority
 * constants match the values that service's switch recognises: with the default service, a false
 * ERROR assertion logs and throws, a WARNING assertion only logs, and a DEBUG assertion only logs.
 * Calls to AssertDebug are dropped entirely when the calling code is compiled without the DEBUG
 * symbol.
 */
using System;
using System.Diagnostics;

namespace Velrato.Diagnostics.Interfaces
{
    public sealed class Check
    {
        #region Constants

        public const int DEBUG = 0;
        public const int ERROR = 1000;
        public const int WARNING = 100;

        #endregion Constants

        private static ICheckerService checkImpl;

        static Check()
        {
            CheckImpl = new SimpleCheckerService();
        }

        private Check()
        {
        }

        /// <summary>
        /// Get or sets the checker.
        /// </summary>
        public static ICheckerService CheckImpl
        {
            get => checkImpl;
            // The field is static, so a new service applies to every later call from any caller.
            set => checkImpl = value;
        }

        /// <summary>
        /// Checks whether an argument is null.
        /// </summary>
        /// <param name="arg">Object to check.</param>
        /// <param name="argsName">Name of the argument.</param>
        public static void ArgumentNotNull(object arg, string argsName) => CheckImpl.ArgumentNotNull(arg, argsName);

        // 1000
        public static void AssertException(bool condition, string message) =>
            CheckImpl.Assert(ERROR, condition, message);

        // 100
        public static void AssertWarning(bool condition, string message) =>
            CheckImpl.Assert(WARNING, condition, message);

        // 0
        [Conditional("DEBUG")]
        public static void AssertDebug(bool condition, string message) => CheckImpl.Assert(DEBUG, condition, message);
    }
}

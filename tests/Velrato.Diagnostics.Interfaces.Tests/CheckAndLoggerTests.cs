/*
 * Exercises the static Check and Logger facades. The constructor routes Logger output into a
 * recorder, and Dispose restores the default checker, logger and console. Each test asserts on the
 * ordered (priority, message) entries received or on captured text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Velrato.Diagnostics.Interfaces.Tests
{
    // Check and Logger hold static state: every test that swaps it stays in this one class.
    public class CheckAndLoggerTests : IDisposable
    {
        /// <summary>
        /// Captured before any test swaps Check.CheckImpl, so Dispose can put the default checker
        /// back.
        /// </summary>
        private readonly ICheckerService defaultChecker = Check.CheckImpl;
        /// <summary>
        /// Saved because some tests redirect Console.Out, and later tests must not write into their
        /// writers.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        private readonly RecordingLogger logger = new RecordingLogger();

        public CheckAndLoggerTests()
        {
            // xUnit builds a new instance per test, so each test starts with an empty recorder.
            Logger.LoggerImpl = logger;
        }

        public void Dispose()
        {
            Check.CheckImpl = defaultChecker;
            // After reset LoggerImpl is a SimpleLoggerService, as the last test asserts.
            Logger.ResetLoggerInstance();
            Console.SetOut(console);
        }

        [Fact]
        public void ArgumentNotNullRefusesNullAndEmptyStringAndPassesOtherValues()
        {
            // Null and the empty string are both refused. Each must throw with ParamName set and
            // leave an ERROR entry naming the parameter.
            foreach (var arg in new object[] { null, "" })
            {
                // Cleared each round so the last entry checked belongs to the current argument.
                logger.Entries.Clear();
                var exception = Assert.Throws<ArgumentNullException>(() => Check.ArgumentNotNull(arg, "name"));
                Assert.Equal("name", exception.ParamName);
                Assert.Equal((Check.ERROR, "ArgumentNotNull: name"), logger.Entries[logger.Entries.Count - 1]);
            }

            logger.Entries.Clear();
            Check.ArgumentNotNull("value", "name");
            // A boxed zero is a non-null object, so it passes like any other value.
            Check.ArgumentNotNull(0, "name");
            Assert.Empty(logger.Entries);
        }

        [Fact]
        public void AssertExceptionLogsAndThrowsOnlyWhenFalse()
        {
            Check.AssertException(true, "fine");
            Assert.Empty(logger.Entries);

            var exception = Assert.Throws<Exception>(() => Check.AssertException(false, "broken"));
            Assert.Equal("broken", exception.Message);
            Assert.Equal(new[] { (Check.ERROR, "broken") }, logger.Entries);
        }

        [Fact]
        public void AssertWarningLogsOnlyWhenFalseAndGoesOn()
        {
            Check.AssertWarning(true, "fine");
            Check.AssertWarning(false, "careful");
            Assert.Equal(new[] { (Check.WARNING, "careful") }, logger.Entries);
        }

        [Fact]
        public void DebugBuildWritesDebugEntries()
        {
            // AssertDebug logs only on false, and WriteDebug uses the same DEBUG priority, so
            // exactly two entries appear.
            Check.AssertDebug(true, "fine");
            Check.AssertDebug(false, "check");
            Logger.WriteDebug("trace");
            Assert.Equal(new[] { (Check.DEBUG, "check"), (Check.DEBUG, "trace") }, logger.Entries);
        }

        [Fact]
        public void SimpleLoggerServiceWritesEntriesToConsoleAndDebugTrace()
        {
            var consoleOutput = new StringWriter();
            var traceOutput = new StringWriter();
            var listener = new TextWriterTraceListener(traceOutput);
            // This test needs the real SimpleLoggerService, so the recorder installed by the
            // constructor is dropped.
            Logger.ResetLoggerInstance();
            Console.SetOut(consoleOutput);
            Trace.Listeners.Add(listener);
            try
            {
                Logger.WriteInformation("information");
                Logger.WriteWarning("warning");
                Logger.WriteError("error");
            }
            finally
            {
                // Removed in finally so the listener never stays registered after this test, even
                // if a write throws.
                Trace.Listeners.Remove(listener);
            }

            var output = consoleOutput.ToString();
            // Console and trace output must be identical text.
            Assert.Equal(output, traceOutput.ToString());
            // Entries end with a tab, the message, a comma and the priority: information 10,
            // warning 100, error 1000.
            var warningEntry = output.IndexOf("\twarning, 100" + Environment.NewLine, StringComparison.Ordinal);
            var errorEntry = output.IndexOf("\terror, 1000" + Environment.NewLine, StringComparison.Ordinal);
            // Searching only the text before the warning entry proves that information was written
            // first.
            Assert.Contains("\tinformation, 10" + Environment.NewLine, output.Substring(0, warningEntry));
            Assert.Contains(nameof(SimpleLoggerService.WriteLogEntry), output.Substring(0, warningEntry));
            // Some line ending in priority 0 must fall between the warning and error entries.
            Assert.Contains(", 0" + Environment.NewLine, output.Substring(warningEntry, errorEntry - warningEntry));
        }

        [Fact]
        public void CheckImplReceivesEveryCheckWithItsPriority()
        {
            var checker = new RecordingChecker();
            Check.CheckImpl = checker;
            var arg = new object();

            Check.ArgumentNotNull(arg, "name");
            Check.AssertException(false, "error");
            Check.AssertWarning(false, "warning");
            Check.AssertDebug(false, "debug");

            // The strings show the priorities forwarded to the checker: 1000 for AssertException,
            // 100 for AssertWarning and 0 for AssertDebug.
            Assert.Equal(new[] { "ArgumentNotNull name", "1000 False error", "100 False warning", "0 False debug" },
                checker.Calls);
        }

        [Fact]
        public void DefaultCheckerThrowsLikeAnErrorForAnUnknownPriority()
        {
            // Priority 5 matches none of those, and the default checker treats it as an error: it
            // logs at ERROR and throws.
            Assert.Throws<Exception>(() => Check.CheckImpl.Assert(5, false, "unknown"));
            Assert.Equal(new[] { (Check.ERROR, "unknown") }, logger.Entries);
        }

        [Fact]
        public void LoggerImplReceivesEveryEntryUntilReset()
        {
            Logger.WriteInformation("information");
            Assert.Equal(new[] { (10, "information") }, logger.Entries);

            // Silenced because the real logger installed next prints to the console.
            Console.SetOut(TextWriter.Null);
            Logger.ResetLoggerInstance();
            Logger.WriteInformation("console");
            // Still one entry, because after reset the recorder no longer receives anything.
            Assert.Single(logger.Entries);
            Assert.IsType<SimpleLoggerService>(Logger.LoggerImpl);
        }

        /// <summary>
        /// Keeps entries in call order so tests can compare whole sequences.
        /// </summary>
        private class RecordingLogger : ILoggerService
        {
            public List<(int, string)> Entries { get; } = new List<(int, string)>();

            public void WriteLogEntry(int priority, string message) => Entries.Add((priority, message));
        }

        /// <summary>
        /// Turns each call into one string of priority, condition and message, so ordering and
        /// arguments are checked together.
        /// </summary>
        private class RecordingChecker : ICheckerService
        {
            public List<string> Calls { get; } = new List<string>();

            public void ArgumentNotNull(object arg, string argsName) => Calls.Add("ArgumentNotNull " + argsName);

            public void Assert(int priority, bool condition, string message) =>
                Calls.Add(priority + " " + condition + " " + message);
        }
    }
}

/*
 * Default sink that writes each entry to the console and to debug output.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Velrato.Diagnostics.Interfaces
{
    public class SimpleLoggerService : ILoggerService
    {
        public void WriteLogEntry(int priority, string message)
        {
            if (priority > 50)
            {
                // Entries above 50 (warning, error) add a stack trace by logging at priority 0,
                // which stays below the threshold, so the call cannot recurse.
                Logger.WriteDebug(string.Concat(new StackTrace().GetFrames().Select(f => f + "\n")));
            }

            var logMessage = string.Format("{0}\t{2}, {1}", DateTime.Now.ToString(CultureInfo.CurrentCulture), priority,
                message);
            Console.WriteLine(logMessage);
            Debug.WriteLine(logMessage);
        }
    }
}

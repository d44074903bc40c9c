/*
 * Logs the argument count, warns when there are none, then logs each argument. It exits with 1 if
 * the default checker rejects an argument as null or empty, and otherwise with 0.
 */
using System;
using Velrato.Diagnostics.Interfaces;

namespace Velrato.Diagnostics.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Logger.WriteInformation("Arguments: " + args.Length);
            Check.AssertWarning(args.Length > 0, "No arguments given");

            try
            {
                foreach (var argument in args)
                {
                    Check.ArgumentNotNull(argument, nameof(argument));
                    Logger.WriteInformation("Argument: " + argument);
                }
            }
            catch (ArgumentNullException)
            {
                // The default checker also throws this for an empty-string argument, so an empty
                // argument gives exit code 1.
                return 1;
            }

            return 0;
        }
    }
}

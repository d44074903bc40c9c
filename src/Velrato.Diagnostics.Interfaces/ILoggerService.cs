/*
 * Sink contract that Logger forwards every entry to, with a numeric priority.
 */
namespace Velrato.Diagnostics.Interfaces
{
    public interface ILoggerService
    {
        void WriteLogEntry(int priority, string message);
    }
}

namespace Velrato.Diagnostics.Interfaces
{
    public interface ICheckerService
    {
        /// <summary>
        /// Checks whether an argument is null.
        /// </summary>
        /// <param name="arg">Object to check.</param>
        /// <param name="argsName">Name of the method parameter to check.</param>
        void ArgumentNotNull(object arg, string argsName);

        /// <summary>
        /// Check passes 0, 100 or 1000. SimpleCheckerService throws on a false condition for any
        /// other value.
        /// </summary>
        void Assert(int priority, bool condition, string message);
    }
}

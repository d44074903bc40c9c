namespace Velrato.Diagnostics.Interfaces
{
    public interface ICheckerService
    {
        /// <summary>
        /// Checks whether an argument is null.
        /// </summary>
        /// <param name="name">Object to check.</param>
        /// <param name="argsName">Name of the method parameter to check.</param>
        void ArgumentNotNull(object name, string argsName);

        void Assert(int priority, bool condition, string message);
    }
}

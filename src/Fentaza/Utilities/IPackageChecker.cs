namespace Fentaza.Utilities
{
    /// <summary>
    /// The contract leaves the result for a null or empty identifier to implementations.
    /// </summary>
    public interface IPackageChecker
    {
        /// <summary>
        /// Checks the package is installed.
        /// </summary>
        /// <returns><c>true</c>, if package is installed, <c>false</c> otherwise.</returns>
        /// <param name="identifier">Package ID.</param>
        bool isPackageInstalled(string identifier);
    }
}

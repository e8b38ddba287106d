/// <summary>
/// Reports whether an app, given its package name and app ID, is installed.
/// </summary>
public interface IPackageChecker
{
    bool isPackageInstalled(string packageName, string appID);
}

/*
 * Shared base for the platform version helpers: subclasses read the installed version, and
 * comparison is done here.
 */
namespace Quanero.UninstallerUI.GARRALORUtilities.VersionHelper;

public abstract class Base : IVersionHelper
{
	public abstract string GetCurrentAppVersion();

	public int CompareAppVersion(string existingVersion, string serverVersion)
	{
		// The Version constructor needs at least major.minor and throws on malformed or null
		// input. CompareTo gives a positive value when existing is newer; for example, "1.10.0"
		// against "1.9.0" is positive.
		var existingAppVersion = new Version(existingVersion);
		var serverAppVersion = new Version(serverVersion);
		return existingAppVersion.CompareTo(serverAppVersion);
	}
}

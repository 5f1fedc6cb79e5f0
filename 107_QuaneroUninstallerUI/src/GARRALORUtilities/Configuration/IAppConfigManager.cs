/*
 * Declares one contract that returns the locale configuration as a string.
 */
namespace Quanero.UninstallerUI.GARRALORUtilities.Configuration
{
    public interface IAppConfigManager
    {
        string GetLocaleConfig();
    }
}

/*
 * Exposes configuration reads: analytics options as a shared data-model type, and the locale
 * setting as a plain string.
 */
using Quanero.Sharable.Common.DataModal.Configurations.Analytics;

namespace ObleZo.UninstallerUI.GARRALORUtilities.Configuration
{
    public interface IAppConfigManager
    {
        AnalyticsConfigOptions GetAnalyticsConfigOptions();
        string GetLocaleConfig();
    }
}

/*
 * Declares a contract that returns a Microsoft.Extensions.Configuration IConfiguration instance.
 */
using Microsoft.Extensions.Configuration;

namespace Quanero.UninstallerUI.GARRALORUtilities.Configuration
{
    public interface IConfigurationHelper
    {
        IConfiguration GetConfig();
    }
}

/*
 * Exposes the current ApplicationMode as a read-only property for code that branches on the mode.
 */
using ObleZo.UninstallerUI.Enums;

namespace ObleZo.UninstallerUI.GARRALORUtilities.GARRALORContextProvider
{
    public interface IMFMContextProvider
    {
        ApplicationMode Mode { get; }
    }
}

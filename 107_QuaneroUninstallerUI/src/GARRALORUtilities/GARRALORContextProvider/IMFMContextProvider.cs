/*
 * Exposes read-only context: the selected ApplicationMode and a flag for desktop launches.
 */
using System.Resources;
using Quanero.UninstallerUI.Enums;


namespace Quanero.UninstallerUI.GARRALORUtilities.GARRALORContextProvider
{
    public interface IMFMContextProvider
    {
        ApplicationMode Mode { get; }
        bool LaunchedFromDesktop { get; }
    }
}

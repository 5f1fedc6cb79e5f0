/*
 * Declares a factory whose Create method returns an IApplicationPathHelper.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.UninstallerUI.GARRALORUtilities.PathHelper
{
    public interface IPathHelperFactory
    {
        IApplicationPathHelper Create();
    }
}

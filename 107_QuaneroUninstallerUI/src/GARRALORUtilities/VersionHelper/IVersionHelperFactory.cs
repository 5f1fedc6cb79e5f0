/*
 * Declares a factory whose Create method returns an IVersionHelper.
 */
namespace Quanero.UninstallerUI.GARRALORUtilities.VersionHelper
{
    public interface IVersionHelperFactory
    {
        IVersionHelper Create();
    }
}

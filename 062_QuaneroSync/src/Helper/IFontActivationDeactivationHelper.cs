/*
 * Declares lookups for the font registration method and the activation/deactivation path to use.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sync.Helper
{
    public interface IFontActivationDeactivationHelper
    {
        FontRegistrationMethod GetFontRegistrationMethodToUse();
        string GetFontActivationDeactivationPath();
    }
}

/*
 * Declares a factory that returns an IFontRegistrationProcess for a given FontRegistrationMethod.
 */
using Quanero.Sharable.Common.Enums;
using Quanero.Sync.Interface;

namespace Quanero.Sync.Helper.FontRegistrationProcess
{
    public interface IFontRegistrationProcessFactory
    {
        IFontRegistrationProcess Create(FontRegistrationMethod method);
    }
}

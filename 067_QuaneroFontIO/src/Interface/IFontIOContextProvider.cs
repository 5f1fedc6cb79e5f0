/*
 * Supplies the current run mode, which InitActor reads for instance checks.
 */
using Quanero.FontIO.Enums;

namespace Quanero.FontIO.Interface
{
    public interface IFontIOContextProvider
    {
        ApplicationMode Mode { get; }
    }
}

/*
 * Contract for recognising variable-font instances by PostScript or XMP file name and reducing
 * names to a base.
 */
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    public interface IVariableFontDetector
    {
        VariableFontParseResult TryParseVariableInstance(string psName);

        string StripToBaseName(string psName);

        bool IsVariableFontByXmpFilename(string xmpFontFileName);
    }
}

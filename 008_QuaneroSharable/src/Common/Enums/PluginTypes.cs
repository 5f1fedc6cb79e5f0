/*
 * Tells CEP plugins apart from native ones; CEP is zero and so the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum PluginTypes
    {
        CEP,
        NATIVE
    }
}

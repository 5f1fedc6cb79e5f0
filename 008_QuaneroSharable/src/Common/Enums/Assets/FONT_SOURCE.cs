/*
 * Lists the sources a font can come from; ObleZo is the default.
 */
namespace Quanero.Sharable.Common.Enums.Assets
{
    public enum FONT_SOURCE
    {
        ObleZo,
        Adobe,
        System,
        User,
        VALLANIA,
        AGENCY,
        SUBSCRIPTION,
        LOCAL,
    }
}

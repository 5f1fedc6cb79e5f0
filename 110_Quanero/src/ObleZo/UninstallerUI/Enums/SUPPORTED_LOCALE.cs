/*
 * Enumerates six locale codes with no explicit values, so EN is zero and the rest follow in order.
 */
namespace ObleZo.UninstallerUI.Enums
{
    public enum SUPPORTED_LOCALE
    {
        EN,
        DE,
        FR,
        ES,
        PT,
        JA
    }
}

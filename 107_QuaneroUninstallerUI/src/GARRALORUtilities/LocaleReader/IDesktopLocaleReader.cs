/*
 * Declares one contract that reads the desktop app's locale as a string.
 */
using System.Runtime.ExceptionServices;

namespace Quanero.UninstallerUI.GARRALORUtilities.LocaleReader
{
    public interface IDesktopLocaleReader
    {
        string ReadDesktopAppLocale();
    }
}

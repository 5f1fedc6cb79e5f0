/*
 * Font registry lookups: maps a font id to a key name and exposes the Microsoft.Win32 RegistryKey,
 * and its path, that callers are to modify.
 */
using Microsoft.Win32;

namespace Quanero.Sharable.Common.Interface;

public interface IFontRegistryHelper
{
    public abstract string GetRegistryKeyNameById(string fontId);

    public abstract RegistryKey GetRegistryKeyToBeModified();

    public abstract string GetRegistryKeyPathToBeModified();
}

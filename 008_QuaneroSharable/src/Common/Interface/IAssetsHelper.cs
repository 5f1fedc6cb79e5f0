/*
 * Declares one uninstall call whose outcome comes back as an Exception value, not as a thrown one.
 */
using System;

namespace Quanero.Sharable.Common.Interface;

public interface IAssetsHelper
{
    public abstract Exception UninstallAllObleZo(string fontIoPath);
}

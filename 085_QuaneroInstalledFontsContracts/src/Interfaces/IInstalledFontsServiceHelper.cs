/*
 * Contract that classifies a font from its source, file path and registration handle into a lock
 * reason, registration method, activation scope and provider, and builds a string-keyed
 * registration-handle lookup.
 */
namespace Quanero.InstalledFonts.Contracts.Interfaces;

using Quanero.Database.Contracts.Enums;
using System.Collections.Generic;

public interface IInstalledFontsServiceHelper
{
    Dictionary<string, string> BuildRegistrationHandleLookup();
    FontActivationLockReason GetFontActivationLockReason(FontSource source, string fontPath, string registrationHandle);
    FontRegistrationMethod GetRegistrationMethod(string fontPath, string registrationHandle);
    FontActivationScope GetActivationScope(int scope, string registrationHandle);
    FontProvider GetFontProvider(FontSource source, string fontPath);
}

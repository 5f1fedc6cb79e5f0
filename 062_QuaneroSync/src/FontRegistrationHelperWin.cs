/*
 * Adds registry-based activation and deactivation on top of the base helper, marked as supported
 * only on Windows. For registration, each record gets a registry scope and key, either recovered
 * from its RegistrationHandle for local fonts that already have one or built from its activation
 * data under the configured FontsRegistry. Deregistration always recovers scope and key from the
 * RegistrationHandle. Folder-based calls are not overridden here, so they keep the base behavior
 * of marking records as failed, and UnregisterAllObleZo clears only the registry entries.
 */
using System.Runtime.Versioning;
using Microsoft.Extensions.Options;
using Microsoft.Win32;
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Enums;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

[SupportedOSPlatform("Windows")]
public class FontRegistrationHelperWin : FontRegistrationHelperBase
{
    private readonly IFontRegistryRegistrationMethod _fontRegistryRegistrationMethod;
    public FontRegistrationHelperWin(IFontFolderRegistrationMethod fontFolderRegistrationMethod,
        IFontRegistryRegistrationMethod fontRegistryRegistrationMethod,
        IFontOsRegistrationMethod fontOsRegistrationMethod,
        IOptions<SyncConfig> fontRegistrationConfigOptions)
        : base(fontFolderRegistrationMethod, fontOsRegistrationMethod, fontRegistrationConfigOptions)
    {
        _fontRegistryRegistrationMethod = fontRegistryRegistrationMethod;
    }

    // Public methods

    public override void ActivateFontsByRegistry(IEnumerable<ProcessingFontRecord> records)
    {
        var registrationRequests = CreateRegistryFontRegistrationRequests(records);
        var fontRegistrationResults = _fontRegistryRegistrationMethod.Register(registrationRequests);
        UpdateRecordsWithResults(records, fontRegistrationResults);
    }

    public override (Exception?, List<string>) UnregisterAllObleZo()
    {
        // Only the registry entries are cleared here; the folder and OS methods are not called.
        return _fontRegistryRegistrationMethod.DeregisterAll(Config.FontsRegistry, Config.VallaniaFontPathPattern);
    }

    public override void DeactivateFontsByRegistry(IEnumerable<ProcessingFontRecord> records)
    {
        // Each request is built lazily while Deregister enumerates the sequence, calling
        // GetRegistryScope once per record.
        var deregistrationRequests = records.Select(CreateRegistryFontDeregistrationRequest);
        var fontOperationResults = _fontRegistryRegistrationMethod.Deregister(deregistrationRequests);
        UpdateRecordsWithDeregistrationResults(records, fontOperationResults);
    }

    // Private methods

    private RegistryFontRequest CreateRegistryFontDeregistrationRequest(ProcessingFontRecord record)
    {
        // Scope and key come from the stored RegistrationHandle for every record, whatever its
        // source.
        var (registry, registryKey) = _fontRegistryRegistrationMethod.GetRegistryScope(record.RegistrationHandle);
        var effectivePath = GetEffectiveFontPath(record);

        return new RegistryFontRequest
        {
            RequestId = record.RequestId,
            Registry = registry,
            RegistryKey = registryKey,
            FontPath = effectivePath,
        };
    }

    private IEnumerable<RegistryFontRequest> CreateRegistryFontRegistrationRequests(IEnumerable<ProcessingFontRecord> records)
    {
        return records.Select(r =>
        {
            var effectivePath = GetEffectiveFontPath(r);

            FontRegistryScope registry;
            string key;

            // A local font that already has a handle reuses the scope and key recorded in it; all
            // other records, including local ones with an empty handle, get a new key.
            if (r.Source == FontSource.Local && !string.IsNullOrEmpty(r.RegistrationHandle))
            {
                (registry, key) = _fontRegistryRegistrationMethod.GetRegistryScope(r.RegistrationHandle);
            }
            else
            {
                key = GenerateRegistryKey(r);
                // Newly generated keys always go to the configured FontsRegistry scope.
                registry = Config.FontsRegistry;
            }

            return new RegistryFontRequest
            {
                RequestId = r.RequestId,
                FontPath = effectivePath,
                Registry = registry,
                RegistryKey = key,
            };
        });
    }

    private static string GenerateRegistryKey(ProcessingFontRecord record)
    {
        var fontType = record.RawSource.ActivationType.ToString().ToLowerInvariant();
        var prefix = ".mt";
        // The key is the fixed prefix, the lowercased ActivationType name and the ActivationId, so
        // ActivationId 42 gives ".mt-<type>-42".
        return $"{prefix}-{fontType}-{record.ActivationId}";
    }
}

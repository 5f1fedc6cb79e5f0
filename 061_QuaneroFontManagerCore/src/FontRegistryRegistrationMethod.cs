/*
 * Writes and removes font entries under the Windows Fonts registry key, for the machine (Local)
 * and current-user (User) scopes, through IRegistryService. Register and Deregister each make two
 * passes. The first pass groups the requests' keys by scope so that each non-empty scope gets one
 * batched service call. The second pass looks up each request's key in the per-key exception
 * dictionary that call returned and builds one result per request, in input order. DeregisterAll
 * removes entries whose values match a path pattern, and GetRegistryScope maps a registry path's
 * hive prefix to a scope.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Enums;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;

namespace Quanero.FontManager.Core;

[SupportedOSPlatform("Windows")]
public class FontRegistryRegistrationMethod : IFontRegistryRegistrationMethod
{
	/// <summary>
	/// Supplies the hive roots and does every registry read and write, so this class never touches
	/// the registry itself.
	/// </summary>
	private readonly IRegistryService _registryService;
	public FontRegistryRegistrationMethod(IRegistryService registryService)
	{
		_registryService = registryService;
	}
	public List<FontOperationResult> Deregister(IEnumerable<RegistryFontRequest> fontRequests)
	{
		List<FontOperationResult> operationResults = new List<FontOperationResult>();
		// Only Local and User buckets exist, so requests with any other scope are never sent to
		// the service. They are reported as failures through GetRegistryOperationException.
		Dictionary<FontRegistryScope, List<string>> fontRegistryScope = new Dictionary<FontRegistryScope, List<string>>
		{
			{ FontRegistryScope.Local, new List<string>() },
			{ FontRegistryScope.User, new List<string>() }
		};
		foreach (RegistryFontRequest fontRequest in fontRequests)
		{
			if (fontRegistryScope.TryGetValue(fontRequest.Registry, out var registryFontKeys))
			{
				registryFontKeys.Add(fontRequest.RegistryKey);
			}
		}
		// Distinct collapses duplicate keys, so several requests naming one key share a single
		// delete and its outcome.
		var localRegistryOperationException = DeleteKeyValue(FontRegistryScope.Local, fontRegistryScope[FontRegistryScope.Local].Distinct());
		var userRegistryOperationException = DeleteKeyValue(FontRegistryScope.User, fontRegistryScope[FontRegistryScope.User].Distinct());
		Dictionary<FontRegistryScope, Dictionary<string, System.Exception>> registryExceptions = new()
		{
			{ FontRegistryScope.Local, localRegistryOperationException },
			{ FontRegistryScope.User, userRegistryOperationException }
		};

		foreach (RegistryFontRequest fontRequest in fontRequests)
		{
			// A key with no entry in the returned dictionary yields null here and counts as
			// success.
			var registrationException = GetRegistryOperationException(registryExceptions, fontRequest.Registry, fontRequest.RegistryKey);
			bool isSuccess = registrationException == null;

			operationResults.Add(new FontOperationResult
			{
				RequestId = fontRequest.RequestId,
				ErrorCode = isSuccess ? FontRegistrationErrorCode.None.ToString() : FontRegistrationErrorCode.DeRegistrationIssue.ToString(),
				ErrorMessage = registrationException?.Message ?? string.Empty,
				ActivationScope = isSuccess ? FontRegistrationScope.Private : FontRegistrationScope.Global,
				ActivationState = isSuccess ? FontActivationState.UNINSTALLED : FontActivationState.INSTALLED
			});
		}

		return operationResults;
	}

	public (System.Exception?, List<string>) DeregisterAll(FontRegistryScope registry, string fontPathPattern)
	{
		try
		{
			// Unknown scopes have no path, so this throws and the catch returns the exception with
			// an empty key list.
			string? registryPath = GetFontRegistryKeyPath(registry) ?? throw new System.InvalidOperationException($"Invalid registry scope {registry}");
			// A key counts as deleted only when its per-key result carries no exception.
			var deletedKeys = _registryService.DeleteKeysByValues(registryPath, fontPathPattern, false)
				.Where(r => r.Value.Exception == null)
				.Select(r => r.Key)
				.ToList();

			return (null, deletedKeys);
		}
		catch (System.Exception ex)
		{
			return (ex, []);
		}
	}

	public List<FontRegistrationResult> Register(IEnumerable<RegistryFontRequest> fontRequests)
	{
		List<FontRegistrationResult> operationResults = [];
		Dictionary<(FontRegistryScope, string), string> pathKeyMapping = [];
		// Per scope, this maps each registry value name to the font path that will be written as
		// its value.
		Dictionary<FontRegistryScope, Dictionary<string, string>> fontRegistryScope = new Dictionary<FontRegistryScope, Dictionary<string, string>>
		{
				{ FontRegistryScope.Local, [] },
				{ FontRegistryScope.User, [] }
		};

		foreach (RegistryFontRequest fontRequest in fontRequests)
		{
			// TryAdd keeps the first key for a path within each scope. The result loop relies on
			// this mapping.
			pathKeyMapping.TryAdd((fontRequest.Registry, fontRequest.FontPath), fontRequest.RegistryKey);
			if (fontRegistryScope.TryGetValue(fontRequest.Registry, out var registryFontKeys))
			{
				// TryAdd keeps the first path given for a duplicate value name within a scope, and
				// later paths for that name are not written.
				registryFontKeys.TryAdd(fontRequest.RegistryKey, fontRequest.FontPath);
			}
		}

		// Empty scopes return an empty dictionary without calling the service, so both lookups
		// below stay valid.
		var localRegistryOperationException = SetKeyValue(FontRegistryScope.Local, fontRegistryScope[FontRegistryScope.Local]);
		var userRegistryOperationException = SetKeyValue(FontRegistryScope.User, fontRegistryScope[FontRegistryScope.User]);


		Dictionary<FontRegistryScope, Dictionary<string, System.Exception>> registryExceptions = new()
		{
			{ FontRegistryScope.Local, localRegistryOperationException },
			{ FontRegistryScope.User, userRegistryOperationException }
		};

		foreach (RegistryFontRequest fontRequest in fontRequests)
		{
			// Every scope and path was added to pathKeyMapping in the first pass, so this lookup
			// cannot miss. Requests sharing a path in one scope read the result of the first key
			// seen for that path in that scope, not their own key.
			var registratioKey = pathKeyMapping[(fontRequest.Registry, fontRequest.FontPath)];
			var registrationException = GetRegistryOperationException(registryExceptions, fontRequest.Registry, registratioKey);
			bool isSuccess = registrationException == null;

			operationResults.Add(new FontRegistrationResult
			{
				RequestId = fontRequest.RequestId,
				ErrorCode = isSuccess ? FontRegistrationErrorCode.None.ToString() : FontRegistrationErrorCode.RegistrationIssue.ToString(),
				ErrorMessage = registrationException?.Message ?? string.Empty,
				ActivationPath = fontRequest.FontPath,
				ActivationState = isSuccess ? FontActivationState.INSTALLED : FontActivationState.BROKEN,
				RegistrationHandle = GetRegistrationHandle(fontRequest.Registry, registratioKey),
				ActivationScope = FontRegistrationScope.Global
			});
		}

		return operationResults;
	}

    public (FontRegistryScope, string) GetRegistryScope(string registryKey)
    {
        // For example, "HKCU\Software\Microsoft\Windows NT\CurrentVersion\Fonts\Arial" gives
        // (User, "Arial"). "hklm" alone gives (Local, "") because the hive is compared in upper
        // case and there is no second segment.
        var registryParts = registryKey.Split("\\");
		var registryScope = registryParts[0].ToUpperInvariant();
		var key = registryParts.Length > 1 ? registryParts[^1] : string.Empty;
        switch (registryScope)
        {
            case "HKCU":
            case "HKEY_CURRENT_USER":
                return (FontRegistryScope.User, key);

            case "HKLM":
            case "HKEY_LOCAL_MACHINE":
                return (FontRegistryScope.Local, key);

            default:
                return (FontRegistryScope.Unknown, key);
        }
    }

    private static System.Exception? GetRegistryOperationException(Dictionary<FontRegistryScope, Dictionary<string, System.Exception>> registryExceptions, FontRegistryScope fontRegistryScope, string key)
	{
		// A missing scope produces a returned, not thrown, exception so the caller marks the
		// request as failed. A missing key returns null, meaning success.
		if (registryExceptions.TryGetValue(fontRegistryScope, out var exceptions))
		{
			return exceptions
				.GetValueOrDefault(key);
		}

		return new System.InvalidOperationException($"Invalid Registry Scope {fontRegistryScope}");
	}

	/// <summary>
	/// Removes the specified font from the registered handle
	/// </summary>
	/// <param name="registry">registry for deletion</param>
	/// <param name="registryKeys">Key list to delete </param>
	/// <returns>Dictionary of status with key as font handle or exception</returns>
	private Dictionary<string,System.Exception> DeleteKeyValue(FontRegistryScope registry, IEnumerable<string> registryKeys)
	{
		// An empty key list skips the service call and returns an empty map, which the result loop
		// reads as no failures.
		if (!registryKeys.Any())
		{
			return [];
		}

		var fontRegistryPath = GetFontRegistryKeyPath(registry);
		return _registryService.DeleteKeyValue(fontRegistryPath, registryKeys);

	}

	/// <summary>
	/// Sets the key value 
	/// </summary>
	/// <param name="registry">registry for setting the key</param>
	/// <param name="registryKeyList">list of the registration value pair</param>
	/// <returns>Dictionary of status with key as font handle or exception</returns>
	private Dictionary<string, System.Exception> SetKeyValue(FontRegistryScope registry, Dictionary<string, string> registryKeyList)
	{
		// An empty map skips the service call, mirroring DeleteKeyValue.
		if (registryKeyList.Count == 0)
		{
			return [];
		}

		var fontRegistryPath = GetFontRegistryKeyPath(registry);
		return _registryService.SetKeyValue(fontRegistryPath, registryKeyList);

	}

	private string GetFontRegistryKeyPath(FontRegistryScope registry)
	{
		// The hive root from the service is joined with the fixed Fonts subkey. Any scope other
		// than Local or User yields null, which DeregisterAll turns into an error.
		return registry switch
		{
			FontRegistryScope.Local=> _registryService.GetSystemRegistryKey()+ @"\Software\Microsoft\Windows NT\CurrentVersion\Fonts",
			FontRegistryScope.User => _registryService.GetUserRegistryKey() + @"\Software\Microsoft\Windows NT\CurrentVersion\Fonts",
			_ => null
		};
	}

	private string GetRegistrationHandle(FontRegistryScope registry, string registryKey)
	{	
		// Builds the full value location, so the handle names both the Fonts key and the value
		// name written for the request.
		return $"{GetFontRegistryKeyPath(registry)}\\{registryKey}";
	}
}

/*
 * Async contract for OS-level font handling. Register and deregister take scope-bearing requests,
 * enable and disable take plain requests, and pattern-based bulk deregistration returns an
 * optional exception with a list of paths.
 */
namespace Quanero.FontManager.Contracts.Interfaces;

using Quanero.FontManager.Contracts.Configs;

public interface IFontOsRegistrationMethod
{
    Task<List<FontRegistrationResult>> Register(IEnumerable<OsFontOperationRequest> fontRequests);
    Task<List<FontOperationResult>> Deregister(IEnumerable<OsFontOperationRequest> fontPaths);
    Task<List<FontRegistrationResult>> Enable(IEnumerable<FontOperationRequest> fontPaths);
    Task<List<FontOperationResult>> Disable(IEnumerable<FontOperationRequest> fontPaths);

    Task<(Exception?, List<string>)> DeregisterAll(string fontPathPattern);
}

using Quanero.AuthManager.Contracts.Models;
using Quanero.HttpClient.Contracts.Interfaces;

namespace Quanero.AuthManager.Contracts.Interfaces;

/// <summary>
/// Authentication-specific header provider that can be configured with context.
/// </summary>
public interface IAuthHeaderProvider : IHeaderProvider
{
    /// <summary>
    /// Sets the context for header generation.
    /// </summary>
    void SetContext(AuthHeaderContext context);
    
    /// <summary>
    /// Clears the context.
    /// </summary>
    void ClearContext();
}

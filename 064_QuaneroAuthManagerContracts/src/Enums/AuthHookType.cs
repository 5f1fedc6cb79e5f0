namespace Quanero.AuthManager.Contracts.Enums;

/// <summary>
/// Defines the lifecycle points where authentication hooks can be executed.
/// </summary>
public enum AuthHookType
{
   /// <summary>
   /// Hook executed before logout begins, allowing cleanup operations to complete before authentication state is cleared.
   /// </summary>
   BeforeLogout,

    // Name the callers use.
    PreLogout = BeforeLogout
}

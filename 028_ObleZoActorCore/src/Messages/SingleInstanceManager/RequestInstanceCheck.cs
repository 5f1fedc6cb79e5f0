/*
 * Request to the single-instance supervisor. Scope chooses user-level or system-wide checking, and
 * Mode is appended to the lock file or mutex name so each mode is locked separately.
 */
using ObleZo.Utilities.Enums;

namespace ObleZo.Actor.Core.Messages.SingleInstanceManager;

public class RequestInstanceCheck
{
    public InstanceScope Scope;
    public byte Mode;
    
    public RequestInstanceCheck(InstanceScope scope, byte applicationMode)
    {
        Scope = scope;
        Mode = applicationMode;
            
    }
}

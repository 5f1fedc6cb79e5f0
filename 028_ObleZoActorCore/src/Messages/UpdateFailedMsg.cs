/*
 * Marks a failed update; IsCriticalUpdate stays null unless the sender sets it.
 */
namespace ObleZo.Actor.Core.Messages;

public class UpdateFailedMsg
{
    public bool? IsCriticalUpdate { get; set; }
}

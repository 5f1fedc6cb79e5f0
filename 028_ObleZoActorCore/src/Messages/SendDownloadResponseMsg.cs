/*
 * Mutable struct pairing download success with update criticality; both fields default to false.
 */
namespace ObleZo.Actor.Core.Messages;

public struct SendDownloadResponseMsg
{
    public bool IsDownloadSuccessful;
    public bool IsCriticalUpdate;
}

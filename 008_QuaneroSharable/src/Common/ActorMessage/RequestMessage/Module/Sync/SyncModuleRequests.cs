using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal.Sync;

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;

/// <summary>
/// Asks the sync module to get ready; it answers ResponseInitialiseSyncModule.
/// </summary>
public class RequestInitialiseSyncModule
{
}

/// <summary>
/// Starts syncing the fonts of the signed-in user.
/// </summary>
public class StartSync
{
    public StartSync(string globalUserId, string email)
    {
        GlobalUserId = globalUserId;
        Email = email;
    }

    public string GlobalUserId { get; }
    public string Email { get; }
}

/// <summary>
/// Stops syncing; the sync module answers ResponseStopSyncComplete.
/// </summary>
public class StopSync
{
}

/// <summary>
/// Asks for a full sync with the server now.
/// </summary>
public class RefreshSync
{
}

/// <summary>
/// Fonts the client asked to activate or deactivate.
/// </summary>
public class FontActivationDeactivationRequest
{
    public FontActivationDeactivationRequest(IList<FontDataForProcessingForActivationAndDeactivation> fontProcessingList)
    {
        FontProcessingList = fontProcessingList;
    }

    public IList<FontDataForProcessingForActivationAndDeactivation> FontProcessingList { get; }
}

/// <summary>
/// A sync error to pass on to the client: the message type and its text.
/// </summary>
public class SendSyncErrorMessageToClient
{
    public SendSyncErrorMessageToClient(string type, string data)
    {
        Type = type;
        Data = data;
    }

    public string Type { get; }
    public string Data { get; }
}

/// <summary>
/// Tells the sync worker to fetch the changes since the last sync from the server; the
/// correlation id ties the run to the notification that asked for it (empty when none).
/// </summary>
public class StartDeltaSync
{
    public StartDeltaSync(System.Threading.CancellationToken token, string correlationId)
    {
        Token = token;
        CorrelationId = correlationId;
    }

    public System.Threading.CancellationToken Token { get; }
    public string CorrelationId { get; }
}

using System.Collections.Generic;
using Quanero.Sharable.Common.Enums;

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
/// One font and what the client asked to do with it.
/// </summary>
public class FontDataForProcessingForActivationAndDeactivation
{
    public FontDataForProcessingForActivationAndDeactivation(string fontId, CLIENT_ASSET_ACTIONS processingFor)
    {
        FontId = fontId;
        ProcessingFor = processingFor;
    }

    public string FontId { get; }
    public CLIENT_ASSET_ACTIONS ProcessingFor { get; }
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

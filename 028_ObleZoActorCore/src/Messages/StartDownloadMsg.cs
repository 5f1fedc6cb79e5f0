/*
 * Mutable message carrying the application details for a download to start.
 */
using ObleZo.Utilities.Model;

namespace ObleZo.Actor.Core.Messages;

public class StartDownloadMsg
{
    public Application AppDetail{get; set;}
}

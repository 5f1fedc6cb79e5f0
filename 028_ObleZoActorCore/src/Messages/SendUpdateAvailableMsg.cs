/*
 * Update notice carrying server version details; PreviousDownloadNotMatched stays false unless it
 * is set.
 */
using ObleZo.Utilities.Model;

namespace ObleZo.Actor.Core.Messages;

public class SendUpdateAvailableMsg
{
    public AppServerVersionDetail AppServerVersionDetail { get; set; }

    public bool PreviousDownloadNotMatched { get; set; } = false;

}

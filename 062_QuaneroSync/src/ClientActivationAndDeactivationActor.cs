/*
 * Keeps a queue of pending font activation or deactivation items, one per font id, and hands them
 * out in batches. Activation requests add to the queue and are acknowledged at once, and each
 * client pull removes the oldest entries and returns them in the reply. Because the map keeps
 * insertion order, a font re-requested while still queued keeps its place but carries its latest
 * item.
 */
using System.Collections.Specialized;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.DataModal.Sync;

namespace Quanero.Sync;

public class ClientActivationAndDeactivationActor : ReceiveActor
{
    readonly ILoggingAdapter logger = Context.GetLogger();
    /// <summary>
    /// Keyed by FontId and holding the item itself; insertion order is the order items are handed
    /// out.
    /// </summary>
    IOrderedDictionary fontIdToRequestMap = new OrderedDictionary();

    public ClientActivationAndDeactivationActor()
    {
        Receive<FontActivationDeactivationRequest>(HandleFontActivationDeactivationRequest);
        Receive<FontOperationRequestReceivedFromClient>(HandleFontOperationRequestReceivedFromClient);
    }

    void HandleFontOperationRequestReceivedFromClient(FontOperationRequestReceivedFromClient fontOperationRequest)
    {
        // The requested count is passed straight through, so a count of zero or less yields an
        // empty list and the queue is unchanged.
        var fontOperationResponsetReceivedFromClient = new FontOperationResponsetReceivedFromClient(GetFontDataForProcessingsFromQueue(fontOperationRequest.TotalRecord));
        Sender.Tell(fontOperationResponsetReceivedFromClient);
    }
    
    void HandleFontActivationDeactivationRequest(FontActivationDeactivationRequest request)
    {
        foreach (var item in request.FontProcessingList)
        {
            if (fontIdToRequestMap.Contains(item.FontId))
            {
                // Setting an existing key replaces the value but keeps its position, so a repeated
                // font id is not pushed to the back of the queue.
                fontIdToRequestMap[item.FontId] = item;
            }
            else
            {
                fontIdToRequestMap.Add(item.FontId,item);
            }
        }
        
        Sender.Tell(new FontActivationDeactivationResponse());
    }
    
    IList<FontDataForProcessingForActivationAndDeactivation> GetFontDataForProcessingsFromQueue(int totalRecord)
    {
        // Keys are copied to a list first because removing entries while enumerating the
        // dictionary would invalidate the enumerator; with 3 queued fonts and totalRecord 5, all 3
        // are taken.
        var fontDataList = fontIdToRequestMap.Cast<System.Collections.DictionaryEntry>().Take(totalRecord).Select(entry => entry.Key).ToList();

        var result = new List<FontDataForProcessingForActivationAndDeactivation>();
        foreach (var fontData in fontDataList)
        {
            result.Add((FontDataForProcessingForActivationAndDeactivation)fontIdToRequestMap[fontData]);
            fontIdToRequestMap.Remove(fontData);
        }
        return result;
    }

    public static Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<ClientActivationAndDeactivationActor>();
    } 
}

/*
 * Declares batch activation and deactivation of fonts through the font IO IPC client actor, each
 * asynchronously returning a list of UpdateAssetData.
 */
using Akka.Actor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sync.Model;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Sync.Interface
{
    public interface IFontRegistrationProcess
    {
        Task<IList<UpdateAssetData>> ActivateFonts(IEnumerable<ProcessingAssetDetail> assetsToBeActivated,
            IActorRef fontIOIpcClientActorRef);
        /// <summary>
        /// Deactivation also takes the file IO actor, which activation does not.
        /// </summary>
        Task<IList<UpdateAssetData>> DeactivateFonts(IEnumerable<ProcessingAssetDetail> assetsToBeProcessed,
            IActorRef fontIOIpcClientActorRef, IActorRef fileIOActor);
        bool DeactivateAllObleZo();
    }
}

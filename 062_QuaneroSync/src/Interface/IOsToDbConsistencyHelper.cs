/*
 * Declares asynchronous activation and deactivation of fonts given as (fontId, fontPath) pairs,
 * each using the activation/deactivation actor and the font IO IPC client actor.
 */
using Akka.Actor;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Sync.Interface
{
    public interface IOsToDbConsistencyHelper
    {
        Task ActivateFonts(
            IList<(string fontId, string fontPath)> fontIdAndPaths,
            IActorRef activationDeactivationActorRef,
            IActorRef fontIoIpcClientActorRef
        );

        Task DeactivateFonts(
            IList<(string fontId, string fontPath)> fontIdAndPaths,
            IActorRef activationDeactivationActorRef,
            IActorRef fontIoIpcClientActorRef
        );
    }
}

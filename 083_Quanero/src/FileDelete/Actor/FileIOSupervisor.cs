/*
 * Handles file deletion by creating a file IO worker as a child and passing delete requests to it.
 * Requests are forwarded, so the worker's reply goes to whoever asked, not to this supervisor. A
 * DeleteFilesResponse sent here is answered with just its Success flag.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Actor.Message.RequestMessage.FileDeleteActor;
using Quanero.Actor.Message.ResponseMessage.FileDeleteActor;
using Quanero.FileIO.Actor;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Extension;

namespace Quanero.FileDelete.Actor
{
    public class FileIOSupervisor : QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef fileIOActor;

        /// <summary>
        /// Delete requests go to the file IO worker with the original sender, which gets the
        /// DeleteFilesResponse from it.
        /// </summary>
        public FileIOSupervisor()
        {
            // Built through DI props so the worker gets its file manager from the container; the
            // child is named after its type.
            fileIOActor = CreateActor(Context.DiProps<FileIOActor>(), nameof(FileIOActor));
            Receive<DeleteFilesRequest>(request => fileIOActor.Forward(request));
            Receive<DeleteFilesResponse>(HandleDeleteFileMessageResponse);
        }

        private void HandleDeleteFileMessageResponse(DeleteFilesResponse response)
        {
            // Replies with the bare boolean, so the receiver must expect a bool, not the response
            // type.
            Sender.Tell(response.Success);
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<FileIOSupervisor>();
        }
    }
}

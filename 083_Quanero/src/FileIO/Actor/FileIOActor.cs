/*
 * Deletes a batch of files through an injected file manager and replies with one combined outcome.
 * Each path is tried in turn, and the reply is true only if every deletion reported success.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Actor.Message.RequestMessage.FileDeleteActor;
using Quanero.Actor.Message.ResponseMessage.FileDeleteActor;
using Quanero.Sharable.Common.Interface;

namespace Quanero.FileIO.Actor;

public class FileIOActor : ReceiveActor
{
    #region Properties

    private readonly IFileManager fileManager;
    private readonly ILoggingAdapter logger = Context.GetLogger();

    #endregion

    #region Public Method

    public FileIOActor(IFileManager fileManager)
    {
        this.fileManager = fileManager;

        Receive<DeleteFilesRequest>(HandleDeleteFilesRequest);
    }

    #endregion

    #region Private Method

    private void HandleDeleteFilesRequest(DeleteFilesRequest message)
    {
        var result = true;

        foreach (var filePath in message.FilesPath)
        {
            // The &= does not short-circuit, so a failed delete does not stop later paths from
            // being tried; for example, results true, false, true give false. An empty list
            // replies true.
            result &= fileManager.DeleteFile(filePath, true);
        }

        // When the supervisor forwards the request, Sender is the original requester.
        Sender.Tell(new DeleteFilesResponse(result));
    }

    #endregion

    #region Static Method

    public static Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<FileIOActor>();
    }

    #endregion
}

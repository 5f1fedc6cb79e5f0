/*
 * Deletes files on request through a file system abstraction that is injected, so tests can pass
 * in a mock. Each path is tried on its own, and a failure is logged and skipped without stopping
 * the rest. The reply lists only the paths whose delete call returned normally, in request order.
 */
using System.IO.Abstractions;
using Akka.Actor;
using Akka.Event;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;

namespace Quanero.Sync;

public class FileIOActor : ReceiveActor
{
    readonly IFileSystem fileSystem;
    readonly ILoggingAdapter logger = Context.GetLogger();

    public FileIOActor(IFileSystem fileSystem)
    {
        this.fileSystem = fileSystem;
        Receive<RequestDeleteFiles>(HandleDeleteFile);
    }

    void HandleDeleteFile(RequestDeleteFiles msg)
    {
        IList<string> deletedFilesList = new List<string>();
        foreach (var item in msg.FilesToBeDeleted)
        {
            try
            {
                // Paths that throw are left out of the reply, so the sender can compare its
                // request with the reply to find failures.
                fileSystem.File.Delete(item);
                deletedFilesList.Add(item);
            }
            catch (Exception exception)
            {
                logger.Error(exception, $"Failed to delete file {item}");
            }
        }

        Sender.Tell(new ResponseDeleteFiles(deletedFilesList));
    }
    public static Props GetProps(ActorSystem system)
    {
        return DependencyResolver.For(system).Props<FileIOActor>();
    }
}

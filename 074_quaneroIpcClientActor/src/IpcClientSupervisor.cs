using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.Abstract;

namespace quanero.IpcClientActor;

/// <summary>
/// Supervisor for IPC client work; built through the dependency resolver so the shared client
/// reaches its constructor.
/// </summary>
public class IpcClientSupervisor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef workerActor;

    public IpcClientSupervisor(IIpcClient ipcClient)
    {
        workerActor = CreateActor(IpcClientWorker.GetProps(ipcClient), nameof(IpcClientWorker));
        // Messages for the server go on with their original sender, so the worker's reply reaches
        // the asker.
        ReceiveAny(message => workerActor.Forward(message));
    }

    public static Props GetProps(ActorSystem actorSystem, IIpcClient ipcClient)  =>
        DependencyResolver.For(actorSystem).Props<IpcClientSupervisor>(ipcClient);

}

/*
 * An Akka actor that subscribes to an app-helper process manager for foreground-launch and
 * terminate events, and relays each event to the IPC client actor as a JSON notification for the
 * server. On Mac, when an iWork app comes to the foreground, it also starts the main UI hidden
 * unless that UI is already running for the current user. Subscriptions are sent in the
 * constructor and withdrawn in PostStop. GetProps builds the actor through the dependency
 * resolver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.Utilities.ApplicationLauncher;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal.AppHelperSerivce;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using Newtonsoft.Json;

namespace Quanero.Plugin;

public class ReceiverActor : ReceiveActor
{
    /// <summary>
    /// These values serve both as the incoming MessageType keys matched in HandleAppHelperMessage
    /// and as the message type sent to the server, so renaming one changes both.
    /// </summary>
    private const string ForegroundApplicationLaunch = "ForegroundApplicationLaunch";
    private const string ApplicationTerminate = "ApplicationTerminate";

    /// <summary>
    /// Receives every outgoing SendMessageToServer; it is assigned from the constructor parameter
    /// named receiverActor.
    /// </summary>
    private readonly IActorRef ipcClientActor;
    private readonly IActorRef appHelperProcessManagerActorRef;
    private readonly ISystemInfo systemInfo;
    private readonly IQuaneroProcessHelper processHelper;
    private readonly IApplicationLauncher applicationLauncher;
    private readonly IApplicationComponentProvider applicationComponentProvider;
    private readonly ISysUserInfo sysUserInfo;
    private readonly ILoggingAdapter logger = Logging.GetLogger(Context);

    /// <summary>
    /// The service interfaces come from the dependency resolver in GetProps; the two actor
    /// references follow in order: IPC client, then app-helper process manager.
    /// </summary>
    public ReceiverActor(
        IApplicationLauncher applicationLauncher,
        IApplicationComponentProvider applicationComponentProvider,
        IQuaneroProcessHelper processHelper,
        ISystemInfo systemInfo,
        ISysUserInfo sysUserInfo,
        IActorRef receiverActor,
        IActorRef appHelperProcessManagerActorRef)
    {
        this.systemInfo = systemInfo;
        ipcClientActor = receiverActor;
        this.applicationLauncher = applicationLauncher;
        this.applicationComponentProvider = applicationComponentProvider;
        this.appHelperProcessManagerActorRef = appHelperProcessManagerActorRef;
        this.processHelper = processHelper;
        this.sysUserInfo = sysUserInfo;

        // Subscribing during construction lets events arrive from the actor's start; PostStop
        // undoes both subscriptions.
        appHelperProcessManagerActorRef.Tell(new SubscribeMessage(AppHelperServiceMessgeType.FOREGROUND_APPLICATION_LAUNCH,
            Self));

        appHelperProcessManagerActorRef.Tell(new SubscribeMessage(AppHelperServiceMessgeType.APPLICATION_TERMINATE, Self));

        // This is the only message handled, so any other message type goes unhandled.
        Receive<ForwardMessage<AppHelperProcessRequest>>(HandleAppHelperMessage);
    }

    private void HandleAppHelperMessage(ForwardMessage<AppHelperProcessRequest> message)
    {
        // Null or empty payloads are dropped here, so the Trim calls below never see null; message
        // types other than the two constants fall through the switch and are ignored.
        if (string.IsNullOrEmpty(message.Content.Data)) return;

        switch (message.MessageType)
        {
            case ForegroundApplicationLaunch:
                HandleForegroundApplicationLaunch(message.Content.Data.Trim());
                break;
            case ApplicationTerminate:
                HandleApplicationTerminate(message.Content.Data.Trim());
                break;
        }
    }

    private void HandleApplicationTerminate(string processName)
    {
        logger.Info($"Received Application Terminate Event From App Helper: {processName}");
        // The process name is wrapped and serialized to JSON to form the payload carried to the
        // server.
        var pluginData = JsonConvert.SerializeObject(new SendNotificationServiceMessage(processName));
        var sendToServerMessage = new SendMessageToServer(ApplicationTerminate, pluginData);
        ipcClientActor.Tell(sendToServerMessage);
    }

    private void HandleForegroundApplicationLaunch(string processName)
    {
        logger.Info($"Received Application Launch Event From App Helper: {processName}");
        var pluginData = JsonConvert.SerializeObject(new SendNotificationServiceMessage(processName));
        var sendToServerMessage = new SendMessageToServer(ForegroundApplicationLaunch, pluginData);

        // The notification is sent before the platform check, so the server hears of every launch
        // on every platform; only Mac continues to the iWork check.
        ipcClientActor.Tell(sendToServerMessage);
        if (systemInfo.Platform != PLATFORM.MAC) return;
        LaunchVallaniaAppForIworksApp(processName);
    }

    private static readonly string[] IWORK_APPS_PROCESS_NAMES =
    [
        "com.apple.iWork.Keynote",
        "com.apple.iWork.Numbers",
        "com.apple.iWork.Pages",
        "com.apple.Keynote",
        "com.apple.Numbers",
        "com.apple.Pages"
    ];

    private void LaunchVallaniaAppForIworksApp(string processName)
    {
        // The comparison ignores case, so "COM.APPLE.PAGES" matches, while any name not in the
        // list returns without launching.
        if (!IWORK_APPS_PROCESS_NAMES.Any(id => id.Equals(processName, StringComparison.OrdinalIgnoreCase))) return;

        var processPath = applicationComponentProvider.GetComponentInfo(ApplicationComponent.MainUi).Path;
        // A UI instance that is already running is left alone, so no second copy is started.
        if (CheckIfUIProcessIsRunning(processPath))
        {
            return;
        }

        try
        {
            // The launcher receives "--hidden"; any exception is logged and not rethrown, so a
            // failed launch does not stop the actor.
            var arguments = new List<string> { "--hidden" };
            applicationLauncher.LaunchMainApplication(arguments);
        }
        catch (Exception ex)
        {
            logger.Error(ex,"Error while launchinh ui on detecting iworks app launch");
        }
    }

    private bool CheckIfUIProcessIsRunning(string processPath)
    {
        // The file name without its extension is used as the process name, e.g. "C:\\Apps\\Ui.exe"
        // gives "Ui"; only that user's processes are counted, and any match means running.
        var processName = Path.GetFileNameWithoutExtension(processPath);

        var processesByName = processHelper.GetProcessesByName(processName, sysUserInfo.CurrentUserName);
        return processesByName.Length != 0;
    }

    protected override void PostStop()
    {
        // Mirrors the two constructor subscriptions so the manager stops sending events to this
        // stopped actor.
        appHelperProcessManagerActorRef.Tell(new UnSubscribeMessage(
            AppHelperServiceMessgeType.FOREGROUND_APPLICATION_LAUNCH, Self));
        appHelperProcessManagerActorRef.Tell(new UnSubscribeMessage(
            AppHelperServiceMessgeType.APPLICATION_TERMINATE, Self));
        base.PostStop();
    }

    /// <summary>
    /// The resolver fills the service interfaces, and the two actor references fill the remaining
    /// constructor parameters in order.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem, IActorRef ipcClientActor, IActorRef appHelperProcessManagerActorRef) =>
        DependencyResolver.For(actorSystem).Props<ReceiverActor>(ipcClientActor, appHelperProcessManagerActorRef);
}

/*
 * Handles plugin status requests that arrive as actor messages. A fetch request gets a JSON list
 * describing every supported plugin. An update request finds one plugin by host id, plugin id and
 * version, runs the command and answers with a JSON list of result rows, one per plugin. INSTALL,
 * UNINSTALL and UPDATE on native plugins flagged for MFEP go through the gRPC client; every other
 * case goes straight through the plugin manager. Both routes then build a status string and an
 * update-state string, enabling or disabling the plugin after a successful action, and add rows
 * for prerequisite plugins.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Akka.Util.Internal;
using ObleZo.Utilities.Enums;
using Quanero.Client.Messages.Request;
using Quanero.Client.Messages.Response;
using Quanero.IpcClient.Interface;
using Quanero.Plugin.Core;
using Quanero.Plugin.Core.Helpers;
using Quanero.Plugin.Core.Interface;
using Quanero.Plugin.Messages;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;

namespace Quanero.Plugin
{
    public partial class PluginActionActor : ReceiveActor
    {
        private readonly ILoggingAdapter logger = Context.GetLogger();

        /// <summary>
        /// Holds the plugin collection and performs install, enable, disable, update and uninstall;
        /// results are judged by reading the plugin's flags back after each call, not from return
        /// values.
        /// </summary>
        private readonly IPluginManager pluginManager;
        private readonly IMFEPClient mfepClient;
        /// <summary>
        /// Every reply is told to this actor rather than to Sender, so answers reach the IPC client
        /// even when the request was forwarded by the supervisor.
        /// </summary>
        private readonly IActorRef ipcClientActor;
        private readonly ISystemInfo systemInfo;

        public PluginActionActor(ISystemInfo systemInfo, IPluginManager pluginManager, IMFEPClient mfepClient, IActorRef ipcClientActor)
        {
            this.pluginManager = pluginManager;
            this.mfepClient = mfepClient;
            this.ipcClientActor = ipcClientActor;
            this.systemInfo = systemInfo;

            // Handlers are registered in the constructor; a message of any other type stays
            // unhandled by ReceiveActor.
            Receive<UpdatePluginStatusRequestData>(ProcessPluginMessage);
            Receive<FetchPluginStatusRequest>(ProcessPluginMessage);
            Receive<Initializing>(ProcessPluginMessage);
           }

        #region Message
        /// <summary>
        /// Processes Initializing message
        /// </summary>
        /// <param name="initializing">Initializing message</param>
        private void ProcessPluginMessage(Initializing initializing)
        {
            logger.Info("Plugin actor started");
        }
        /// <summary>
        /// Processes fetch plugin status message
        /// </summary>
        /// <param name="message">Request for fetching plugin status</param>
        private void ProcessPluginMessage(FetchPluginStatusRequest message)
        {
            List<PluginStatusResponse> pluginStatusCollection = new List<PluginStatusResponse>();
            // Plugins the manager reports as unsupported are left out, so the reply can be shorter
            // than the collection; with none left the serialized text is an empty JSON array.
            List<Plugin.Core.Plugin> allPlugins = pluginManager.GetAllPlugins().Where(p => !pluginManager.IsUnSupportedPlugin(p)).ToList();
            foreach (Plugin.Core.Plugin plugin in allPlugins)
            {
                pluginStatusCollection.Add(PreparePluginStatusResponse(plugin));
            }
            var response = JsonConvert.SerializeObject(pluginStatusCollection, Formatting.Indented);
            ipcClientActor.Tell(new FetchPluginStatusResponse(response));
        }

        /// <summary>
        /// Processes update plugin message
        /// </summary>
        /// <param name="message">Request for processing plugin</param>
        private void ProcessPluginMessage(UpdatePluginStatusRequestData message)
        {
            // Any exception here, including a missing plugin or an unknown command, is only
            // logged, and no reply is sent for that request.
            try
            {
                logger.Info($"Processing update plugin request for {message.HostId} {message.PluginId} {message.HostVersion}");

                PluginCollection pluginCollection = pluginManager.GetAllPlugins();
                // A plugin matches only when host id, plugin id and version all equal the
                // request's; First throws when none does, which lands in the catch below.
                Plugin.Core.Plugin pluginToProcess = pluginCollection.First(p => p.HostId == message.HostId && p.PluginId == message.PluginId && p.Version == message.HostVersion);

                // The MFEP route needs a native plugin that uses MFEP and a command spelled
                // exactly INSTALL, UNINSTALL or UPDATE; for example ENABLE on that same plugin, or
                // a lowercase "install", goes to ProcessPluginAction instead.
                List<PluginInstallResponseDetail> responseDetails = pluginToProcess.IsNative && pluginToProcess.UseMFEP && (message.Command == PluginActionTypes.INSTALL.ToString() || message.Command == PluginActionTypes.UNINSTALL.ToString() || message.Command == PluginActionTypes.UPDATE.ToString())
                    ? ProcessNative(message.Command, pluginToProcess)
                    : ProcessPluginAction(message.Command, pluginToProcess);
                var responseToSend = JsonConvert.SerializeObject(responseDetails, Formatting.Indented);

                ipcClientActor.Tell(new UpdatePluginStatusResponse(responseToSend));
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while processing update plugin request. " + ex.ToString());
            }
        }
        #endregion

        #region Plugin Methods
        /// <summary>
        /// Processes action to be performed on a plugin
        /// </summary>
        /// <param name="action">Action to be performed on plugin</param>
        /// <param name="plugin">Plugin detail object</param>
        private List<PluginInstallResponseDetail> ProcessPluginAction(string action, Plugin.Core.Plugin plugin)
        {
            // Enum.IsDefined is case-sensitive, so "install" throws here; this throw comes before
            // the inner try and so reaches the caller's catch.
            if (!Enum.IsDefined(typeof(PluginActionTypes), action))
                throw new ArgumentOutOfRangeException("action");

            PluginActionTypes pluginAction = (PluginActionTypes)Enum.Parse(typeof(PluginActionTypes), action);
            // Starts false so that a skipped branch or an exception reports failure.
            bool isActionPerformedSuccessfully = false;
            string responseStatus = "";

            try
            {
                logger.Info($"Processing for cep plugin action {action} for plugin {plugin.PluginId}");

                switch (pluginAction)
                {
                    // INSTALL and ENABLE require the prerequisite check; success is read from the
                    // plugin's own IsInstalled or IsEnabled flag after the manager call.
                    case PluginActionTypes.INSTALL:
                        if (IsPrerequisitesPassed(plugin, action))
                        {
                            pluginManager.Install(plugin);
                            isActionPerformedSuccessfully = plugin.IsInstalled;
                        }
                        else
                        {
                            logger.Error($"[ProcessPluginAction] Prerequisite's Install Action failed for plugin {plugin.PluginId}");
                            isActionPerformedSuccessfully = false;
                        }
                        break;
                    // UNINSTALL and UPDATE go through IsActionAllowed, which runs the prerequisite
                    // check only for BULLETPROOF-hosted plugins.
                    case PluginActionTypes.UNINSTALL:
                        if (IsActionAllowed(plugin, action))
                        {
                            pluginManager.Uninstall(plugin);
                            isActionPerformedSuccessfully = !plugin.IsInstalled;
                        }
                        else
                        {
                            logger.Error($"[ProcessPluginAction] Prerequisite's Uninstall Action failed for plugin {plugin.PluginId}");
                            isActionPerformedSuccessfully = false;
                        }
                        break;
                    // When the prerequisite check fails, the result stays false and nothing is
                    // logged, unlike the other guarded branches.
                    case PluginActionTypes.ENABLE:
                        if (IsPrerequisitesPassed(plugin, action))
                        {
                            pluginManager.Enable(plugin);
                            isActionPerformedSuccessfully = plugin.IsEnabled;
                        }
                        break;
                    // DISABLE has no precondition.
                    case PluginActionTypes.DISABLE:
                        pluginManager.Disable(plugin);
                        isActionPerformedSuccessfully = !plugin.IsEnabled;
                        break;
                    case PluginActionTypes.UPDATE:
                        if (IsActionAllowed(plugin, action))
                        {
                            pluginManager.Update(plugin);
                            isActionPerformedSuccessfully = plugin.IsUpdated;
                        }
                        else
                        {
                            logger.Error($"[ProcessPluginAction] Prerequisite's Update Action failed for plugin {plugin.PluginId}");
                            isActionPerformedSuccessfully = false;
                        }
                        break;
                    // Reached by defined names that have no case here, such as MODIFY; the result
                    // stays false.
                    default:
                        logger.Error("Method " + action + " is not supported");
                        break;
                }
            }
            catch (Exception ex)
            {
                responseStatus = GetStatusFromPluginStatus(plugin, pluginAction, false);
                logger.Error("Exception thrown while processing action for cep plugin. " + ex.ToString());
            }
            // Runs after the try, so the status follows isActionPerformedSuccessfully in every
            // case. On success this call also enables or disables the plugin. For an action with
            // no failure state, such as MODIFY, it throws, and because it sits outside the try
            // that exception goes to the caller.
            responseStatus = GetStatusFromPluginStatus(plugin, pluginAction, isActionPerformedSuccessfully);

            // The first row always describes the requested plugin; prerequisite rows follow.
            List<PluginInstallResponseDetail> responseDetails = new List<PluginInstallResponseDetail>()
        {
            new PluginInstallResponseDetail(responseStatus, plugin.PluginId, plugin.Version, GetPluginUpdateStatus(plugin, pluginAction, isActionPerformedSuccessfully))
        };

            // Adds rows only after a successful INSTALL or ENABLE of a plugin that has
            // prerequisites; its bool result is not used here.
            AddPrerequisitesPluginStatus(plugin, pluginAction, isActionPerformedSuccessfully, responseDetails);

            return responseDetails;
        }

        /// <summary>
        /// Process action to be performed on native plugin
        /// </summary>
        /// <param name="action">Action to be performed on plugin</param>
        /// <param name="plugin">Plugin detail object</param>
        private List<PluginInstallResponseDetail> ProcessNative(string action, Plugin.Core.Plugin plugin)
        {
            string status = "";
            List<PluginInstallResponseDetail> responseDetails = new List<PluginInstallResponseDetail>();
            MFEPGrpcServices.PluginActionResponse response = new MFEPGrpcServices.PluginActionResponse();
            bool responseStatus = false;
            // The same case-sensitive check as the non-native path; this throw is also outside the
            // try.
            if (!Enum.IsDefined(typeof(PluginActionTypes), action))
                throw new ArgumentOutOfRangeException("action");
            PluginActionTypes pluginAction = (PluginActionTypes)Enum.Parse(typeof(PluginActionTypes), action);

            try
            {
                // Only INSTALL checks that the host application exists; other actions treat it as
                // present. Every action still needs the target path and the prerequisite check,
                // and the && chain skips both once an earlier check fails.
                bool isHostPathExists = action == PluginActionTypes.INSTALL.ToString() ? pluginManager.IsPluginHostApplicationExists(plugin) : true;

                logger.Info($"Processing for native plugin action {action} for plugin {plugin.PluginId}");
                if (isHostPathExists && pluginManager.IsPluginTargetPathExists(plugin) && IsPrerequisitesPassed(plugin, action))
                {
                    // The plugin object is serialized whole as the request payload, and .Result
                    // blocks this actor until the gRPC call finishes, so no other message is
                    // handled meanwhile.
                    response = mfepClient.PerformActionOnPlugin(new MFEPGrpcServices.RequestPluginAction()
                    {
                        AccessToken = "",
                        Method = action,
                        Plugin = JsonConvert.SerializeObject(plugin)
                    }).Result;

                    // A null response counts as failure.
                    responseStatus = response?.Status ?? false;
                    status = GetStatusFromPluginStatus(plugin, pluginAction, responseStatus);
                }
                else
                {
                    logger.Error($"Application directory not found or Prerequisites failed for plugin {plugin.PluginId}");
                    responseStatus = false;
                    status = GetStatusFromPluginStatus(plugin, pluginAction, responseStatus);
                }
            }
            catch (Exception ex)
            {
                // An exception from the checks or the call still produces a reply row, carrying
                // the failure state for the action.
                status = GetStatusFromPluginStatus(plugin, pluginAction, false);
                logger.Error("Exception thrown while processing action for native plugin. " + ex.ToString());
            }
            // The row and the prerequisite step use the MFEP result, not a value read back from
            // the plugin.
            responseDetails.Add(new PluginInstallResponseDetail(status, plugin.PluginId, plugin.Version, GetPluginUpdateStatus(plugin, pluginAction, responseStatus)));
            AddPrerequisitesPluginStatus(plugin, pluginAction, responseStatus, responseDetails);
            return responseDetails;
        }

        /// <summary>
        /// Gets update status based on plugin status
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        /// <param name="pluginStatus">Plugin status</param>
        /// <param name="success">Boolean value indicating whether process is successful</param>
        private string GetStatusFromPluginStatus(Plugin.Core.Plugin plugin, PluginActionTypes pluginStatus, bool success)
        {
            string pluginStatusResponse;
            if (success)
            {
                // Enabling here means a successful install or update is reported in the state
                // Enable leaves the plugin in.
                if (pluginStatus == PluginActionTypes.INSTALL || pluginStatus == PluginActionTypes.UPDATE)
                {
                    logger.Info($"Enabling plugin {plugin.PluginId} after successful install/update");
                    pluginManager.Enable(plugin);
                }

                // Likewise a successful uninstall is followed by Disable before the state is read.
                if (pluginStatus == PluginActionTypes.UNINSTALL)
                {
                    logger.Info($"Disabling plugin {plugin.PluginId} after successful uninstall");
                    pluginManager.Disable(plugin);
                }

                // Re-reads the plugin by host id, plugin id and version; if nothing matches,
                // FirstOrDefault gives null and PreparePluginStatusResponse throws when it
                // dereferences it.
                PluginCollection plugins = pluginManager.GetAllPlugins();
                Plugin.Core.Plugin processedPlugin = plugins.FirstOrDefault(p => p.HostId == plugin.HostId && p.PluginId == plugin.PluginId && p.Version == plugin.Version);
                PluginStatusResponse processedPluginStatus = PreparePluginStatusResponse(processedPlugin);
                pluginStatusResponse = processedPluginStatus.Status;

            }
            else
            {
                // Each action maps to a fixed failure state, with UPDATE sharing INSTALL_FAILED;
                // any other action, such as MODIFY, throws.
                switch (pluginStatus)
                {
                    case PluginActionTypes.INSTALL:
                    case PluginActionTypes.UPDATE:
                        pluginStatusResponse = PluginState.INSTALL_FAILED;
                        break;
                    case PluginActionTypes.UNINSTALL:
                        pluginStatusResponse = PluginState.UNINSTALL_FAILED;
                        break;
                    case PluginActionTypes.ENABLE:
                        pluginStatusResponse = PluginState.ENABLE_FAILED;
                        break;
                    case PluginActionTypes.DISABLE:
                        pluginStatusResponse = PluginState.DISABLE_FAILED;
                        break;
                    default:
                        throw new Exception("Unexpected plugin Action type");
                }
            }
            return pluginStatusResponse;
        }

        /// <summary>
        /// Gets plugin update status
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        /// <param name="pluginAction">Plugin action</param>
        /// <param name="success">Boolean value indicating whether process is successful</param>
        private string GetPluginUpdateStatus(Plugin.Core.Plugin plugin, PluginActionTypes pluginAction, bool success)
        {
            // On success DeletePluginVersion runs before the update state is chosen. A successful
            // UPDATE always reports UPTODATE; other actions report UPDATE only while the plugin
            // still flags an available update.
            if (success)
            {
                logger.Info($"Checking {plugin.PluginId} update status");
                pluginManager.DeletePluginVersion(plugin);
                return pluginAction == PluginActionTypes.UPDATE ? PluginState.UPTODATE : plugin.IsUpdateAvailable ? PluginState.UPDATE : PluginState.UPTODATE;
            }
            else
            {
                // On failure only UPDATE reports UPDATE_FAILED; for example a failed INSTALL of a
                // plugin with an update available still reports UPDATE.
                return pluginAction == PluginActionTypes.UPDATE ? PluginState.UPDATE_FAILED : plugin.IsUpdateAvailable ? PluginState.UPDATE : PluginState.UPTODATE;
            }
        }

        /// <summary>
        /// Checks whether action is allowed on mentioned plugin
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        /// <param name="action">Action performed on plugin</param>
        private bool IsActionAllowed(Plugin.Core.Plugin plugin, string action)
        {
            // Plugins of any other host skip the prerequisite check, so uninstall and update on
            // them are always allowed.
            if(plugin.HostId== PluginHostId.BULLETPROOF.ToString())
            {
                return IsPrerequisitesPassed(plugin, action);
            }
            return true;
        }

        /// <summary>
        /// Handles prequisties of the plugin
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        /// <param name="pr">Prerequisite object</param>
        /// <param name="pluginActionType">Kind of action hook performed on plugin</param>
        private bool HandlePrequisticsActions(Plugin.Core.Plugin plugin, Prerequisite pr, PluginActionTypes pluginActionType)
        {
            // Any exception, from the manager or from a nested action, makes the whole step return
            // false.
            try
            {
                var pluginCollection = pluginManager.GetAllPlugins();
                // A prerequisite version of "NA" matches every version with that plugin id and
                // type, so several plugins can be processed for one prerequisite.
                var processPrerequisites = pluginCollection.Where(x => x.PluginId == pr.PluginId && x.PluginType == pr.PluginType && (x.Version == pr.Version || pr.Version == "NA")).ToList();
                if (processPrerequisites != null)
                {
                    logger.Info($"Processing prerequisites for plugin {plugin.PluginId}");
                    // With no matching plugins the loop runs zero times and the method returns
                    // true; otherwise the first plugin whose flags show the action failed stops it
                    // with false.
                    foreach (var pluginToProcess in processPrerequisites)
                    {
                        switch (pluginActionType)
                        {
                            case PluginActionTypes.INSTALL:
                                pluginManager.Install(pluginToProcess);
                                if (!pluginToProcess.IsInstalled)
                                    return false;
                                break;
                            // Uninstall recurses into ProcessNative or ProcessPluginAction with
                            // the prerequisite's own Action string. Those calls can run their own
                            // prerequisite checks, their returned rows are dropped, and success is
                            // judged only from IsInstalled.
                            case PluginActionTypes.UNINSTALL:
                                if (pluginToProcess.IsNative && pluginToProcess.UseMFEP)
                                    ProcessNative(pr.Action, pluginToProcess);
                                else
                                    ProcessPluginAction(pr.Action, pluginToProcess);
                                if (pluginToProcess.IsInstalled == true)
                                    return false;
                                break;
                            case PluginActionTypes.ENABLE:
                                // Enable is tried only on installed plugins that are currently
                                // disabled; others pass unchanged.
                                if (!pluginToProcess.IsEnabled && pluginToProcess.IsInstalled)
                                {
                                    pluginManager.Enable(pluginToProcess);
                                    if (!pluginToProcess.IsEnabled)
                                        return false;
                                }
                                break;
                            case PluginActionTypes.DISABLE:
                                if (pluginToProcess.IsEnabled && pluginToProcess.IsInstalled)
                                {
                                    // When the version read from the target path yields the
                                    // supplied default "0.0", the plugin is uninstalled through
                                    // MFEP instead of disabled.
                                    if (PluginConfigHelper.GetPluginVersion(Path.Combine(pluginToProcess.TargetPath, pluginToProcess.PluginVersionPath), "0.0") == "0.0")
                                    {
                                        ProcessNative(PluginActionTypes.UNINSTALL.ToString(), pluginToProcess);
                                    }
                                    else
                                    {
                                        pluginManager.Disable(pluginToProcess);
                                    }
                                    // Ending up either uninstalled or disabled counts as success.
                                    if (pluginToProcess.IsEnabled && pluginToProcess.IsInstalled)
                                        return false;
                                }
                                break;
                            case PluginActionTypes.UPDATE:
                                // Only installed prerequisites are updated; the rest pass
                                // unchanged.
                                if (pluginToProcess.IsInstalled)
                                {
                                    pluginManager.Update(pluginToProcess);
                                    if (!pluginToProcess.IsUpdated)
                                        return false;
                                }
                                break;
                        }

                    }
                }
                return true;
            }
            catch (Exception x)
            {
                logger.Error(x, "[HandlePrequisticsActions]: Error while handling prerequisites");
                return false;
            }
        }

        /// <summary>
        /// Adds the status of the prerequisite plugins to the response details.
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        /// <param name="pluginActionType">Plugin action type</param>
        /// <param name="status">Response status of current action performed</param>
        /// <param name="responseDetails">Response details</param>
        private bool AddPrerequisitesPluginStatus(Plugin.Core.Plugin plugin, PluginActionTypes pluginActionType, bool status, List<PluginInstallResponseDetail> responseDetails)
        {
            try
            {
                // Rows are added only after a successful INSTALL or ENABLE. With any other action,
                // a failure or no prerequisite list, it returns false and adds nothing.
                if (plugin.Prerequisites != null && (pluginActionType == PluginActionTypes.INSTALL || pluginActionType == PluginActionTypes.ENABLE) && status)
                {
                    logger.Info($"Adding prerequisites status for plugin {plugin.PluginId}");
                    PluginCollection plugins = pluginManager.GetAllPlugins();
                    // Prerequisites whose Action is MODIFY get no row; an Action that is not a
                    // defined name makes Enum.Parse throw, and the catch returns false before any
                    // row is added.
                    List<Prerequisite> pluginpPrerequisites = plugin.Prerequisites.Where(t => (PluginActionTypes)Enum.Parse(typeof(PluginActionTypes), t.Action) != PluginActionTypes.MODIFY).ToList();
                    pluginpPrerequisites.ForEach(y =>
                    {
                        // Matching here uses HostId, whereas HandlePrequisticsActions matches on
                        // PluginType; "NA" again matches any version, so one prerequisite can add
                        // several rows.
                        var pluginsToProcess = plugins.Where(x => x.HostId == y.HostId && x.PluginId == y.PluginId && (x.Version == y.Version || y.Version == "NA"));
                        pluginsToProcess.ForEach(z =>
                        {
                            PluginActionTypes requestAction = (PluginActionTypes)Enum.Parse(typeof(PluginActionTypes), y.Action);
                            var processedPluginResponse = PreparePluginStatusResponse(z);
                            var pluginStatus = processedPluginResponse.Status;
                            // The update state uses the parent's action and the prerequisite's
                            // IsUpdated flag; when that flag is true, GetPluginUpdateStatus also
                            // deletes the prerequisite's version data.
                            var updateStatus = GetPluginUpdateStatus(z, pluginActionType, z.IsUpdated);
                            responseDetails.Add(new PluginInstallResponseDetail(pluginStatus, z.PluginId, z.Version, updateStatus));
                        });
                    });
                    return true;
                }
                return false;
            }
            catch (Exception x)
            {
                logger.Error(x, "[AddPrerequisitesPluginStatus]: Error while adding prerequisite status");
                return false;
            }
        }

        /// <summary>
        /// Prepates plugin response detail based on plugin status and detail
        /// Plugin must be installed to be enabled
        /// </summary>
        /// <param name="plugin">Plugin detail object</param>
        private static PluginStatusResponse PreparePluginStatusResponse(Plugin.Core.Plugin plugin)
        {
            // Native plugins report ENABLED, DISABLED or UNINSTALLED from both flags, while
            // non-native plugins ignore IsEnabled and report ENABLED whenever installed. For
            // example, an installed but disabled plugin shows DISABLED if native and ENABLED if
            // not.
            return new PluginStatusResponse(
                                    plugin.HostId,
                                    plugin.PluginId,
                                    plugin.IsNative
                                        ? plugin.IsInstalled
                                            ? plugin.IsEnabled
                                                ? Constants.ENABLED
                                                : Constants.DISABLED
                                            : Constants.UNINSTALLED
                                        : plugin.IsInstalled
                                            ? Constants.ENABLED
                                            : Constants.UNINSTALLED,
                                    plugin.HostName,
                                    plugin.Type,
                                    plugin.PluginType,
                                    plugin.LegacyPlugin,
                                    plugin.IsUpdateAvailable,
                                    plugin.IsAutoActivationSupported,
                                    plugin.IsAutoActivationEnabled,
                                    plugin.Version,
                                    plugin.AppDisplayName,
                                    plugin.DisplayName,
                                    plugin.PluginIcon,
                                    plugin.IsUpdateAvailable ? Constants.UPDATE : Constants.UPTODATE,
                                    plugin.PluginSourceVersion,
                                    plugin.PluginInstalledVersion
                                    );
        }
        #endregion
        /// <summary>
        /// Only the MFEP client and the IPC actor are passed explicitly; Akka.DependencyInjection
        /// fills the remaining constructor parameters from the actor system's service provider.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem, IMFEPClient mfepClient, IActorRef ipcClientActor)
        {
            return DependencyResolver.For(actorSystem).Props<PluginActionActor>(mfepClient, ipcClientActor);
        }
    }
}

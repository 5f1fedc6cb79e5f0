/*
 * Runs one user's logout as a finite-state machine actor. A StartLogout message makes it look up
 * stored authentication data through the database actor, post the unique id to the configured
 * logout endpoint through the REST actor, and then write the user's record back as inactive. Each
 * reply moves it one state forward, and a message of any other type leaves the state unchanged.
 * The parent receives the state name with its state data at the start and at a successful finish,
 * or with a QuaneroLogoutFsmError on failure. Entering CleanUp or ErrorStateLogout makes the actor
 * send itself an internal event, which that state's handler turns into a stop.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Actor.Message.RequestMessage.LogoutFsm;
using Quanero.Database.Actor.Message;
using Quanero.Logout.Data;
using Quanero.Logout.Messages.Request;
using Quanero.Logout.State;
using Quanero.RestClient.Actor.Message;
using Quanero.Sharable.Common;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;

namespace Quanero.Logout
{
    public class Logout : FSM<LogoutState, IData>
    {
        private readonly IActorRef                                dbActor;
        private readonly IActorRef                                restApiActor;
        private readonly string                                   uniqueId;
        /// <summary>
        /// Entering either of these states makes HandleTransition post an internal event, because
        /// these states do their work only when a message arrives.
        /// </summary>
        private readonly HashSet<LogoutState>                     autoFireEventsForState = new HashSet<LogoutState> {LogoutState.ErrorStateLogout, LogoutState.CleanUp};
        private readonly string                                   logoutUrl;
        private readonly ILoggingAdapter                          logger                 = Logging.GetLogger(Context);
        private readonly IHttpHeadersRegistry                     httpHeadersRegistry;
        private readonly IJsonParser                              jsonParser;

        public Logout(IJsonParser              jsonParser,
                      IHttpHeadersRegistry     httpHeadersRegistry,
                      IAppConfigManager        hlsConfigManager,
                      IActorRef                restApiActor,
                      IActorRef                dbActor,
                      string                   uniqueId)
        {
            this.jsonParser         = jsonParser;
            this.httpHeadersRegistry = httpHeadersRegistry;
            this.dbActor             = dbActor;
            this.restApiActor        = restApiActor;
            this.uniqueId            = uniqueId;
            // The base URL and the endpoint path are joined as they are, so any separating slash
            // must come from the configuration.
            logoutUrl                = hlsConfigManager.GetApplicationConfigOptions().BaseUrl + hlsConfigManager.GetAuthenticationConfigOptions().LogoutApiEndPoint;
            // State handlers must be registered before Initialize, which enters the StartWith
            // state.
            InitilizingLogoutFSM();
            Initialize();
        }

        private void InitilizingLogoutFSM()
        {
            StartWith(LogoutState.InitializingLogout, null);
            When(LogoutState.InitializingLogout, InitializingLogout);
            When(LogoutState.FetchAuthenticationDataFromDBFinished, FetchAuthenticationDataFromDBFinished);
            When(LogoutState.CallLogoutApiFinished, CallLogoutApiFinished);
            When(LogoutState.LogoutProcessFinished, LogoutProcessFinished);
            When(LogoutState.CleanUp, CleanUp);
            When(LogoutState.ErrorStateLogout, AnyError);
            OnTransition(HandleTransition);
            OnTermination(Termination);
        }

        /// <summary>
        /// Reached only from LogoutProcessFinished; the self-sent internal event runs this handler,
        /// which ends the actor.
        /// </summary>
        private State<LogoutState, IData> CleanUp(Event<IData> fsmEvent)
        {
            Context.Stop(Self);
            
            return Stop();
        }

        /// <summary>
        /// Logs the final state, its data and the stop reason; no other work happens here.
        /// </summary>
        private void Termination(StopEvent<LogoutState, IData> @event)
        {
            logger.Info($"[Logout:Termination] Current termination state = {@event.TerminatedState}  State Data = {@event.StateData}  Reason of termination = {@event.Reason}  TIME - {DateTime.Now:HH:mm:ss.fff}");
            logger.Info("[Logout:Termination] LogoutModule terminated.");
        }

        /// <summary>
        /// Without this self-message the actor would wait in CleanUp or ErrorStateLogout until some
        /// outside message arrived.
        /// </summary>
        private void HandleTransition(LogoutState initialState, LogoutState nextState)
        {
            if (autoFireEventsForState.Contains(nextState))
            {
                Self.Tell(new InternallyFiredLogoutEvents());
            }
        }

        /// <summary>
        /// Logs the error data and reports to the parent only when triggered by the internal event,
        /// yet any event received in this state stops the actor.
        /// </summary>
        private State<LogoutState, IData> AnyError(Event<IData> fsmEvent)
        {
            if (StateData is QuaneroLogoutFsmError error)
            {
                logger.Error($"Logout Failed With Error Code: {error.ErrorCode}, Error Message: {error.Message}");
            }

            if (fsmEvent.FsmEvent is InternallyFiredLogoutEvents)
            {
                // Reports the error state name with its QuaneroLogoutFsmError data.
                Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), StateData));
            }

            Context.Stop(Self);
            return Stop();
        }

        /// <summary>
        /// Waits for the database's reply to the inactive-record write sent from
        /// CallLogoutApiFinished.
        /// </summary>
        private State<LogoutState,IData> LogoutProcessFinished(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is InsertAuthenticationResponseMessage insertResponse)
            {
                if (insertResponse.IsSuccess)
                {
                    // Removing the shared cookie header drops the session from later requests; if
                    // the removal fails, the failure is only logged and the logout continues.
                    if (!httpHeadersRegistry.RemoveHeader("cookie"))
                    {
                        logger.Error("[Logout:LogoutProcessFinished] Not able to remove cookie header");
                    }
                    // Tells the parent "LogoutProcessFinished" together with the
                    // AuthentiationDetailData held since the database lookup.
                    Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), fsmEvent.StateData));
                    logger.Info("[Logout:LogoutProcessFinished] Sent LogoutProcessFinished to client.");
                    return GoTo(LogoutState.CleanUp);
                }
                
                // A failed database write ends in the error state with code 1.
                return GoTo(LogoutState.ErrorStateLogout).Using(new QuaneroLogoutFsmError(1,"Not able to update database"));
            }
            return Stay();
        }

        private State<LogoutState, IData> CallLogoutApiFinished(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is ApiResponse apiResponse)
            {
                var statusCode = apiResponse.Response?.StatusCode;
                // Is 0 when no HTTP response came back; it is used only in the log line.
                var statusCodeLong = statusCode == null ? 0 : (int)statusCode;
                // With no response, an empty string is deserialized.
                var content = apiResponse.Response?.Content ?? string.Empty;
                var responseData = jsonParser.Deserialize<LogoutApiResponse>(content);
                // Because && binds tighter than ||, this reads as (200 with success true) or 401.
                // For example, 200 with success false fails, while 401 succeeds whatever the body
                // holds.
                var isSuccess = statusCode == System.Net.HttpStatusCode.OK && responseData is { Success: true } || statusCode == System.Net.HttpStatusCode.Unauthorized;
                logger.Info("[Logout:CallLogoutApiFinished] LogoutApiResponse :: {0}, isSuccess :: {1}, StatusCode :: {2}", content, isSuccess, statusCodeLong);
                if (isSuccess)
                {
                    // This cast holds because FetchAuthenticationDataFromDBFinished always enters
                    // this state with AuthentiationDetailData.
                    var stateData = (AuthentiationDetailData)fsmEvent.StateData;
                    // Writes the stored record back with IsActive false, which was set in the
                    // previous step.
                    dbActor.Tell(new InsertAuthenticationMessage(new List<AuthenticationDetail>
                    {
                        new AuthenticationDetail(stateData.GlobalUserId, stateData.Token, stateData.CreatedAt, stateData.ModifiedAt, stateData.IsActive)
                    }));
                    logger.Info("[Logout:CallLogoutApiFinished] Updating Authentication data");
                    return GoTo(LogoutState.LogoutProcessFinished);
                }
            
                // The error code is the HTTP status when a response exists, for example 500, and 1
                // when none arrived.
                return GoTo(LogoutState.ErrorStateLogout).Using(new QuaneroLogoutFsmError(apiResponse.Response != null ? (int)apiResponse.Response.StatusCode : 1, "Logout api call failed"));
            }

            return Stay();
        }

        private State<LogoutState, IData> FetchAuthenticationDataFromDBFinished(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is FindAuthenticationResponseMessage dbResponse)
            {
                // A null detail means there is no stored login for this user.
                if (dbResponse.AuthenticationDetail != null)
                {
                    var dataFromDb = dbResponse.AuthenticationDetail;
                    // No extra headers are added; the request body carries only the unique id as
                    // JSON.
                    var headers = new Dictionary<string, string>();
                    var content = new HttpContentWrapper
                    {
                        Content = JsonConvert.SerializeObject(new { unique_id = uniqueId }), 
                        ContentType = "application/json", 
                        Encoding    = Encoding.UTF8
                    };
                    var requestId = Guid.NewGuid().ToString();
                    var requestUrl = logoutUrl;
                    var request = new ApiPostRequest(requestId, requestUrl, content, headers);
                    // Passing Self as sender routes the ApiResponse back to this FSM.
                    restApiActor.Tell(request, Self);
                    logger.Info("[Logout:FetchAuthenticationDataFromDBFinished] Calling api logout");
                    // Keeps the database row's fields but sets IsActive to false, ready to be
                    // written back once the API call succeeds.
                    return GoTo(LogoutState.CallLogoutApiFinished).Using(new AuthentiationDetailData(dataFromDb.GlobalUserId, dataFromDb.Token, dataFromDb.CreatedAt, dataFromDb.ModifiedAt, false));
                }
                
                return GoTo(LogoutState.ErrorStateLogout).Using(new QuaneroLogoutFsmError(1,"No logged in user data available"));

            }
            return Stay();
        }

        private State<LogoutState,IData> InitializingLogout(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is StartLogout startRegister)
            {
                logger.Info("[Logout:InitializingLogout]Initializeing logout for globalUserId: " + startRegister.GlobalUserId);
                dbActor.Tell(new FindAuthenticationMessage(startRegister.GlobalUserId));
                // StateData is still null from StartWith here, so the parent gets
                // "InitializingLogout" with null data as a start notice.
                Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), StateData));
                return GoTo(LogoutState.FetchAuthenticationDataFromDBFinished);
            }
            return Stay();
        }
        /// <summary>
        /// The dependency resolver supplies the parser, header registry and config manager, and
        /// these three arguments fill the remaining constructor parameters.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem, IActorRef restClientActor, IActorRef dbActor, string uniqueId) =>
            DependencyResolver.For(actorSystem).Props<Logout>(restClientActor, dbActor, uniqueId);
        
        /// <summary>
        /// A marker used only for the self-tell from HandleTransition, which lets AnyError tell it
        /// apart from other events.
        /// </summary>
        private class InternallyFiredLogoutEvents
        {
        }
    }
}

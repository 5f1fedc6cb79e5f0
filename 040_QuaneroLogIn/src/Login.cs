/*
 * Runs one device-code sign-in as an Akka.NET finite state machine, from checking the database for
 * a stored login to handing the signed-in user and cookie to the parent actor, then stopping
 * itself. Each state sends one request to the database, REST or Pubnub actor and waits for the
 * matching reply, carrying request ids and partial results in the state data. Some states get no
 * outside reply, so HandleTransition sends the actor an InternalFireEvent to move them on.
 * Failures all go to ErrorState, which clears the cookie header and stored token, tells the
 * parent, and starts again from Initilizing.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using AutoMapper;
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Actor.Message.RequestMessage.DbActor;
using Quanero.Database.Actor.Message;
using Quanero.LogIn.Data;
using Quanero.LogIn.Messages.Request;
using Quanero.LogIn.State;
using Quanero.Pubnub.Actor.Message;
using Quanero.RestClient.Actor.Message;
using Quanero.Sharable.Common;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.AutheticationAndUserDetail;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.AuthenticationAndUserDetail;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.Configurations;
using Quanero.Sharable.Common.DataModal.Configurations.Authentication;
using Quanero.Sharable.Common.FSMDataModel;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using QuaneroConstants = Quanero.Sharable.Common.Constants;

namespace Quanero.LogIn
{
    /// <summary>
    /// The state data changes type from step to step (LocalizeData, PreAuthenticationData,
    /// AuthenticationData, AuthenticationCookieData, UserCookieDetailData, LoginError), and
    /// handlers cast it on the assumption that it arrived by the transition shown in this class.
    /// </summary>
    public class Login : FSM<LoginState, IData>
    {
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        private readonly IActorRef dbActor;
        private readonly IActorRef pubnubActor;
        private readonly IActorRef restApiActor;
        private readonly string uniqueId;
        private readonly string loginUrl;
        private readonly string pubnubMachineIdChannel;
        private readonly string loginVerifyUrl;
        private readonly string tokenUrl;
        private readonly string initializationDataUrl;
        private readonly string getUserCodeUrl;
        private readonly ICryptoHelper cryptoHelper;
        private readonly IJsonParser jsonParser;
        private readonly ISystemProcess systemProcess;
        private readonly IHttpHeadersRegistry httpHeadersRegistry;
        /// <summary>
        /// On entering any of these states, HandleTransition sends the actor an InternalFireEvent,
        /// because their handlers expect no reply from another actor and would otherwise wait
        /// forever.
        /// </summary>
        private readonly HashSet<LoginState> autoFireEventsForState = new HashSet<LoginState>() { LoginState.Initilizing, LoginState.AllReadyLoggedIn, LoginState.FetchTokenStarted, LoginState.ErrorState, LoginState.InitilizingLoginAfterError, LoginState.CleanUp };
        private readonly IMapper autoMapper;
        /// <summary>
        /// How long the FSM waits for the Pubnub login notice before it starts polling the verify
        /// endpoint instead.
        /// </summary>
        private const int WAIT_TIMEOUT_PUBNUB_LOGIN_IN_SEC = 60;
        /// <summary>
        /// Gap between polls of the verify endpoint while the user has not yet finished logging in.
        /// </summary>
        private const int PULL_LOGIN_STATE_CHECK_TIME_INTERVAL_IN_SEC = 10;
        /// <summary>
        /// The trailing four arguments come from GetProps; the services before them are filled in
        /// by Akka.DependencyInjection.
        /// </summary>
        public Login(IJsonParser jsonParser, IHttpHeadersRegistry httpHeadersRegistry, IAppConfigManager hlsConfigManager, ICryptoHelper cryptoHelper, IMapper autoMapper,
            ISystemProcess systemProcess, IActorRef dbActor, IActorRef pubnubActor, IActorRef restApiActor, string uniqueId)
        {
            this.autoMapper = autoMapper;
            this.dbActor = dbActor;
            this.pubnubActor = pubnubActor;
            this.restApiActor = restApiActor;
            this.uniqueId = uniqueId;
            this.cryptoHelper = cryptoHelper;
            this.systemProcess = systemProcess;
            this.httpHeadersRegistry = httpHeadersRegistry;
            this.jsonParser = jsonParser;
            // The Pubnub channel name is the machine id itself, the same value written into the
            // cookie and the login URL.
            pubnubMachineIdChannel = this.uniqueId;
            AuthenticationConfigOptions authenticationConfigOptions = hlsConfigManager.GetAuthenticationConfigOptions();
            var baseUrl = hlsConfigManager.GetApplicationConfigOptions().BaseUrl;
            // Every endpoint URL is plain concatenation of BaseUrl and the configured path;
            // loginUrl is later used as a format string and loginVerifyUrl has the user code
            // appended.
            loginUrl = baseUrl + authenticationConfigOptions.LoginApiEndPoint;
            loginVerifyUrl = baseUrl + authenticationConfigOptions.LoginVerifyApiEndPoint;
            tokenUrl = baseUrl + authenticationConfigOptions.TokenApiEndPoint;
            initializationDataUrl = baseUrl + authenticationConfigOptions.InitializationDataApiEndPoint;
            getUserCodeUrl = baseUrl + authenticationConfigOptions.UserCodeApiEndPoint;
            // States must be registered before Initialize, which starts the FSM in the StartWith
            // state.
            InitializeFsm();
            Initialize();
        }

        private void InitializeFsm()
        {
            // The machine starts with UninitializedData, which stays as state data through the
            // CurrentLoginStatus and LoginRequired states because their GoTo calls set no new
            // data.
            StartWith(LoginState.Initilizing, UninitializedData.Instance);

            When(LoginState.Initilizing, Initializing);

            When(LoginState.CurrentLoginStatus, CurrentLoginStatus);

            When(LoginState.AllReadyLoggedIn, AllReadyLoggedIn);

            When(LoginState.LoginRequired, LoginRequired);

            When(LoginState.FetchUserCodeAndDeviceCodeFinished, FetchUserCodeAndDeviceCodeFinished);

            // The 60 second timeout here is a default; the transition into this state also sets it
            // with ForMax.
            When(LoginState.WaitingForLoginSuccessfullMessageFromPubnub, WaitingForLoginSuccessfulMessageFromPubnub, TimeSpan.FromSeconds(WAIT_TIMEOUT_PUBNUB_LOGIN_IN_SEC));

            // After the 10 seconds pass with no message, the handler receives StateTimeout and
            // sends one verify request.
            When(LoginState.PullingStartedToVerifyLoginState, PullingStartedToVerifyLoginState, TimeSpan.FromSeconds(PULL_LOGIN_STATE_CHECK_TIME_INTERVAL_IN_SEC));

            When(LoginState.CheckLoginStatusUsingPulling, CheckLoginStatusUsingPulling);

            When(LoginState.FetchTokenStarted, FetchTokenStarted);

            When(LoginState.FetchTokenFinished, FetchTokenFinished);

            When(LoginState.SaveTokenInDBFinished, SaveTokenInDBFinished);

            When(LoginState.FetchInitilizationDataFinished, FetchInitilizationDataFinished);

            When(LoginState.SaveAuthenticationDataInDBFinished, SaveAuthenticationDataInDBFinished);

            When(LoginState.CleanUp, CleanUp);

            When(LoginState.LoginSuccessFullFinished, LoginSuccessFullFinished);

            When(LoginState.ErrorState, AnyError);

            When(LoginState.InitilizingLoginAfterError, InitializingLoginAfterError);

            // Transitions must be hooked so the auto-fire rules in HandleTransition run.
            OnTransition(HandleTransition);

            OnTermination(Termination);
        }

        private void Termination(StopEvent<LoginState, IData> @event)
        {
            logger.Info($"[Login:Termination] Termination Status = {@event.TerminatedState} State Data = {@event.StateData} Reason of termination = {@event.Reason} TIME - {DateTime.Now.ToString("HH:mm:ss.fff")}");
        }

        /// <summary>
        /// Along with the states in autoFireEventsForState, two transitions send the internal
        /// event: a stored login entering SaveTokenInDBFinished has no InsertTokenResponseMessage
        /// to wait for, and the fallback into LoginSuccessFullFinished has no
        /// InsertUserResponseMessage.
        /// </summary>
        private void HandleTransition(LoginState initialState, LoginState nextState)
        {
            logger.Info($"[Login:HandleTransition] Previous Status = {initialState} Current Status = {nextState} TIME - {DateTime.Now.ToString("HH:mm:ss.fff")}");
            if (autoFireEventsForState.Contains(nextState))
            {
                // Self.Tell queues the event behind messages already in the mailbox, so the new
                // state's handler receives it after the transition completes.
                Self.Tell(new InternalFireEvent());
            }
            else if (initialState == LoginState.AllReadyLoggedIn && nextState == LoginState.SaveTokenInDBFinished)
            {
                Self.Tell(new InternalFireEvent());
            }
            else if (initialState == LoginState.FetchInitilizationDataFinished && nextState == LoginState.LoginSuccessFullFinished)
            {
                Self.Tell(new InternalFireEvent());
            }
        }

        #region FSMEvents
        /// <summary>
        /// Final state: drops both Pubnub subscriptions made when the browser login began, then
        /// stops the actor.
        /// </summary>
        private State<LoginState, IData> CleanUp(Event<IData> fsmEvent)
        {
            pubnubActor.Tell(new UnsubscribePubnubChannel(pubnubMachineIdChannel));
            pubnubActor.Tell(new UnSubscribeMessage("AuthenticatedUser", Self));
            // Context.Stop and Stop() both end the actor; PostStop then runs and removes the
            // status-change subscription.
            Context.Stop(Self);
            return Stop();
        }

        /// <summary>
        /// Reached two ways: after the user insert, where the InsertUserResponseMessage is awaited,
        /// or from the initialization-data fallback, where an InternalFireEvent arrives at once;
        /// the handler does not read the success flag of the insert reply.
        /// </summary>
        private State<LoginState, IData> LoginSuccessFullFinished(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is InsertUserResponseMessage || fsmEvent.FsmEvent is InternalFireEvent)
            {
                UserCookieDetailData result = (UserCookieDetailData)fsmEvent.StateData;
                // The user goes to the parent with its cookie; UserDetail itself is not state data.
                Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), result));
                // The parent is told before cleanup starts, so it gets the result even though this
                // actor stops right after.
                return GoTo(LoginState.CleanUp).Using(fsmEvent.StateData);
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Waits for the database's reply to the authentication insert made in
        /// FetchInitilizationDataFinished; on success it saves the user record too and waits for
        /// that reply in the next state.
        /// </summary>
        private State<LoginState, IData> SaveAuthenticationDataInDBFinished(Event<IData> fsmEvent)
        {
            var message = fsmEvent.FsmEvent;
            if (message is InsertAuthenticationResponseMessage insertedResponse)
            {
                QuaneroFsmError error;
                if (insertedResponse.IsSuccess)
                {
                    UserCookieDetailData result = (UserCookieDetailData)fsmEvent.StateData;
                    // The cookie is attached to the user record so the stored user carries the
                    // session cookie.
                    UserDetail userDetail = result.User.ToUserDetail(result.Cookie);
                    dbActor.Tell(new InsertUserMessage(new List<UserDetail>() { userDetail }));
                    return GoTo(LoginState.LoginSuccessFullFinished).Using(result);
                }
                else
                {
                    // Error code 1 is used for every failure that has no HTTP status.
                    error = new LoginError<int>(1, "Failed to insert authentication data in db");
                    return GoTo(LoginState.ErrorState).Using(error);
                }
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Handles the initialization-data response; a reply whose Id differs from the stored
        /// RequestId belongs to another request and is ignored.
        /// </summary>
        private State<LoginState, IData> FetchInitilizationDataFinished(Event<IData> fsmEvent)
        {
            ApiResponse apiResponse = fsmEvent.FsmEvent as ApiResponse;
            if (apiResponse == null)
            {
                return Stay().Using(fsmEvent.StateData);
            }

            var fsmData = (AuthenticationCookieData)fsmEvent.StateData;
            bool isSucessEvent = apiResponse.Id == fsmData.RequestId;

            if (!isSucessEvent)
            {
                return Stay().Using(fsmEvent.StateData);
            }
            // A missing Response counts as failure and gives empty content, so the parser gets ""
            // rather than null.
            bool statusSuccess = apiResponse.Response?.IsSuccessStatusCode ?? false;
            string response = apiResponse.Response?.Content ?? string.Empty;
            UserDetailData userDetailData = jsonParser.Deserialize<UserDetailData>(response);
            bool isSuccess = statusSuccess && userDetailData != null;
            logger.Info($"Initialization Data Response StatusSuccess: {statusSuccess}.");
            if (!isSuccess)
            {
                // Unauthorized, or no stored AuthDetail (a fresh login), is a hard failure; the
                // cookie data goes with the error so AnyError can save the stored AuthDetail again
                // as inactive.
                if (apiResponse?.Response?.StatusCode == HttpStatusCode.Unauthorized || fsmData?.AuthDetail == null)
                {
                    return GoTo(LoginState.ErrorState).Using(new LoginError<AuthenticationCookieData>(apiResponse?.Response != null ? (int)apiResponse.Response.StatusCode : 1, "Initialize data call failed", fsmData));
                }
                // For a stored login whose data call failed for another reason, the user details
                // read from the database are reused and no database writes are made.
                if(fsmData != null)
                {
                    UserDetailData user = autoMapper.Map<UserDetailData>(fsmData.UserDetailData);
                    var data = new UserCookieDetailData(user, fsmData.Cookie);
                    return GoTo(LoginState.LoginSuccessFullFinished).Using(data);
                }
            }

            // The token is encrypted before storing; both timestamps are the current UTC time and
            // the last argument marks the record active, the flag AnyError sets to false.
            var authDetail = new AuthenticationDetail(userDetailData.GlobalUserId, cryptoHelper.Encrypt(fsmData.Token), DateTime.UtcNow, DateTime.UtcNow, true);
            dbActor.Tell(new InsertAuthenticationMessage(new List<AuthenticationDetail>() { authDetail }));

            var updatedStateFsmData = new UserCookieDetailData(userDetailData, fsmData.Cookie);
            return GoTo(LoginState.SaveAuthenticationDataInDBFinished).Using(updatedStateFsmData);
        }

        /// <summary>
        /// Two entry paths: a fresh login arrives with AuthenticationData and waits for
        /// InsertTokenResponseMessage, while a stored login arrives with AuthenticationAndUserData
        /// and is moved on by the InternalFireEvent; any other pairing is ignored.
        /// </summary>
        private State<LoginState, IData> SaveTokenInDBFinished(Event<IData> fsmEvent)
        {
            if ((fsmEvent.FsmEvent is InsertTokenResponseMessage && fsmEvent.StateData is AuthenticationData) || (fsmEvent.FsmEvent is InternalFireEvent && fsmEvent.StateData is AuthenticationAndUserData))
            {
                bool isSuccess = fsmEvent.FsmEvent is InternalFireEvent || ((InsertTokenResponseMessage)fsmEvent.FsmEvent).IsSuccess;
                if (isSuccess)
                {
                    var token = fsmEvent.FsmEvent is InternalFireEvent ? ((AuthenticationAndUserData)fsmEvent.StateData).Token : ((AuthenticationData)fsmEvent.StateData).Token;
                    var authDetail = fsmEvent.FsmEvent is InternalFireEvent ? ((AuthenticationAndUserData)fsmEvent.StateData).AuthDetail : ((AuthenticationData)fsmEvent.StateData).AuthDetail;
                    // Only the stored-login path has user details; a fresh login passes null and
                    // gets them from the initialization-data call.
                    var userDetail = fsmEvent.FsmEvent is InternalFireEvent ? ((AuthenticationAndUserData)fsmEvent.StateData).UserDetailData : null;
                    // The token is Base64 text holding JSON whose Cookie field is the server
                    // session cookie.
                    var decodedToken = DataEncodingHelper.DecodeFromBase64(token);
                    var cookieDetailData = jsonParser.Deserialize<CookieDetailData>(decodedToken);
                    // Example: uniqueId "abc" and a server cookie "s=1" give "machineId=abc;s=1".
                    string cookie = "machineId=" + uniqueId + ";" + cookieDetailData.Cookie;
                    // The request's own header dictionary stays empty; the cookie is put into
                    // httpHeadersRegistry instead, and a failure to add it is only logged.
                    IDictionary<string, string> headers = new Dictionary<string, string>();
                    if (!httpHeadersRegistry.AddHeader("cookie", cookie))
                    {
                        logger.Error("[Login:SaveTokenInDBFinished] Not able to add cooke header");
                    }
                    // The new id is kept in AuthenticationCookieData so
                    // FetchInitilizationDataFinished can match its response.
                    string Id = Guid.NewGuid().ToString();
                    ApiRequest apiRequest = new ApiRequest(Id, initializationDataUrl, headers);
                    restApiActor.Tell(apiRequest, Self);
                    return GoTo(LoginState.FetchInitilizationDataFinished).Using(new AuthenticationCookieData(cookie, token, Id, authDetail, userDetail));
                }
                // On a failed token insert, the error state gets the AuthenticationData rather
                // than a LoginError, so AnyError logs no message for it.
                return GoTo(LoginState.ErrorState).Using(fsmEvent.StateData);
            }

            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Handles the token endpoint's reply; the ApiId stored in FetchTokenStarted filters out
        /// replies to other requests.
        /// </summary>
        private State<LoginState, IData> FetchTokenFinished(Event<IData> fsmEvent)
        {
            ApiResponse apiResponse = fsmEvent.FsmEvent as ApiResponse;
            if (apiResponse != null)
            {
                var preAuthenticationData = ((PreAuthenticationDataWithApiId)fsmEvent.StateData);
                if (preAuthenticationData.ApiId != apiResponse.Id)
                {
                    return Stay().Using(fsmEvent.StateData);
                }
                string response = apiResponse.Response?.Content ?? string.Empty;
                bool statusSuccess = apiResponse.Response?.IsSuccessStatusCode ?? false;
                AuthenticationData authenticationData = jsonParser.Deserialize<AuthenticationData>(response);
                bool isSuccess = statusSuccess && authenticationData != null;
                logger.Info($"Fetch Token Api Response StatusSuccess: {statusSuccess}.");
                if (!isSuccess)
                {
                    // The error code is the HTTP status when a response exists, otherwise 1.
                    return GoTo(LoginState.ErrorState).Using(new LoginError<int>(apiResponse.Response != null ? (int)apiResponse.Response.StatusCode : 1, "Fetch token api failed"));
                }
                // The token is encrypted and saved under a new random id; the unencrypted
                // AuthenticationData stays as state data for decoding in the next state.
                dbActor.Tell(new InsertTokenMessage(new List<TokenDetail>() { new TokenDetail(cryptoHelper.Encrypt(authenticationData.Token), Guid.NewGuid().ToString()) }));
                return GoTo(LoginState.SaveTokenInDBFinished).Using(authenticationData);
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Entered after the user completes the browser login, either by a Pubnub notice or by
        /// polling; both codes must be non-empty before the token request is sent.
        /// </summary>
        private State<LoginState, IData> FetchTokenStarted(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is InternalFireEvent && fsmEvent.StateData is PreAuthenticationData preAuthenticationData)
            {
                if (preAuthenticationData != null && !string.IsNullOrEmpty(preAuthenticationData.UserCode) && !string.IsNullOrEmpty(preAuthenticationData.DeviceCode))
                {
                    var deviceCode = preAuthenticationData.DeviceCode;
                    IDictionary<string, string> headers = new Dictionary<string, string>();
                    // Newtonsoft keeps the anonymous property name, so the body is
                    // {"deviceCode":"<value>"}.
                    var tokenDetailRequest = new { deviceCode };
                    HttpContentWrapper httpContentWrapper = new HttpContentWrapper()
                    {
                        Content = JsonConvert.SerializeObject(tokenDetailRequest),
                        ContentType = "application/json",
                        Encoding = Encoding.UTF8
                    };

                    string requestId = Guid.NewGuid().ToString();
                    ApiPostRequest apiPostRequest = new ApiPostRequest(requestId, tokenUrl, httpContentWrapper, headers);
                    restApiActor.Tell(apiPostRequest, Self);
                    // The codes are kept with the request id, in case later steps need them and so
                    // the reply can be matched.
                    return GoTo(LoginState.FetchTokenFinished).Using(new PreAuthenticationDataWithApiId(preAuthenticationData.UserCode, preAuthenticationData.DeviceCode, requestId));
                }
                else
                {
                    return GoTo(LoginState.ErrorState).Using(new LoginError<int>(1, "User code or device code is null"));
                }
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Reads the verify endpoint's reply; the reply's Id must equal the ApiId stored when the
        /// poll was sent.
        /// </summary>
        private State<LoginState, IData> CheckLoginStatusUsingPulling(Event<IData> fsmEvent)
        {
            PreAuthenticationDataWithApiId prevState = null;
            ApiResponse apiResponse = fsmEvent.FsmEvent as ApiResponse;
            if (apiResponse != null && (prevState = fsmEvent.StateData as PreAuthenticationDataWithApiId) != null && prevState.ApiId == apiResponse.Id)
            {
                string response = apiResponse.Response?.Content ?? string.Empty;
                bool statusSuccess = apiResponse.Response?.IsSuccessStatusCode ?? false;
                // A missing response logs as code 0; the code is only used in the log line.
                int responseCode = (int)(apiResponse.Response?.StatusCode ?? 0);
                LoginPullingStatus loginStatus = jsonParser.Deserialize<LoginPullingStatus>(response);
                bool isSuccess = statusSuccess && loginStatus != null;
                logger.Info($"LoginStatusResponse while pulling StatusCode: {responseCode} Response: {response}");
                if (!isSuccess)
                {
                    return GoTo(LoginState.ErrorState).Using(new LoginError<int>(1, "login verify failed and return invalid login state " + apiResponse?.Response?.Content));
                }
                // The status is compared in lower case, so "Success" and "SUCCESS" also match;
                // "initiated" means the user has not finished and another 10 second wait follows.
                switch (loginStatus.LoginStatus.ToLower())
                {
                    case "initiated":
                        // The request id is dropped here because the next poll makes a new one.
                        return GoTo(LoginState.PullingStartedToVerifyLoginState).Using(new PreAuthenticationData(prevState.UserCode, prevState.DeviceCode)).ForMax(TimeSpan.FromSeconds(PULL_LOGIN_STATE_CHECK_TIME_INTERVAL_IN_SEC));
                    case "success":
                        return GoTo(LoginState.FetchTokenStarted).Using(new PreAuthenticationData(prevState.UserCode, prevState.DeviceCode));
                    default:
                        return GoTo(LoginState.ErrorState).Using(new LoginError<int>(1, "login verify failed and return invalid login state " + loginStatus.LoginStatus));
                }
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Polling wait state: a Pubnub login notice skips the rest of polling, while the state
        /// timeout sends one verify request.
        /// </summary>
        private State<LoginState, IData> PullingStartedToVerifyLoginState(Event<IData> fsmEvent)
        {
            if (fsmEvent.StateData is PreAuthenticationData && fsmEvent.FsmEvent is ForwardMessage<List<object>>)
            {
                logger.Info($"Got Login Message From Pubnub");
                return GoTo(LoginState.FetchTokenStarted).Using(fsmEvent.StateData);
            }

            if (fsmEvent.StateData is PreAuthenticationData preAuthenticationData && fsmEvent.FsmEvent is StateTimeout)
            {
                IDictionary<string, string> headers = new Dictionary<string, string>();
                // The user code is appended directly, so loginVerifyUrl must end where the code
                // belongs.
                string finalLoginVerifyUrl = loginVerifyUrl + preAuthenticationData.UserCode;
                string Id = Guid.NewGuid().ToString();
                ApiRequest apiRequest = new ApiRequest(Id, finalLoginVerifyUrl, headers);
                restApiActor.Tell(apiRequest, Self);
                return GoTo(LoginState.CheckLoginStatusUsingPulling).Using(new PreAuthenticationDataWithApiId(preAuthenticationData.UserCode, preAuthenticationData.DeviceCode, Id));
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Waits up to 60 seconds for the Pubnub login notice; when the wait runs out the FSM
        /// switches to polling, and any Pubnub ForwardMessage counts as the notice whatever its
        /// content.
        /// </summary>
        private State<LoginState, IData> WaitingForLoginSuccessfulMessageFromPubnub(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is StateTimeout)
            {
                logger.Info($"Started Pulling To Get Login Status");
                return GoTo(LoginState.PullingStartedToVerifyLoginState).Using(fsmEvent.StateData).ForMax(TimeSpan.FromSeconds(PULL_LOGIN_STATE_CHECK_TIME_INTERVAL_IN_SEC));
            }

            if (fsmEvent.FsmEvent is ForwardMessage<List<object>>)
            {
                logger.Info($"Got Login Message From Pubnub");
                return GoTo(LoginState.FetchTokenStarted).Using(fsmEvent.StateData);
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Handles the user-code/device-code reply: subscribes to Pubnub, builds the login URL,
        /// gives it to the parent, and opens it in a browser.
        /// </summary>
        private State<LoginState, IData> FetchUserCodeAndDeviceCodeFinished(Event<IData> fsmEvent)
        {
            ApiResponse apiResponse = fsmEvent.FsmEvent as ApiResponse;
            if (apiResponse != null)
            {
                string response = apiResponse.Response?.Content ?? string.Empty;
                PreAuthenticationData preAuthenticationData = jsonParser.Deserialize<PreAuthenticationData>(response);
                bool statusSuccess = apiResponse.Response?.IsSuccessStatusCode ?? false;
                bool isSuccess = statusSuccess && preAuthenticationData != null;
                logger.Info($"Fetch User And Device Code Api StatusSuccess: {statusSuccess}");
                if (!isSuccess)
                {
                    // GoTo without Using keeps the LocalizeData as state data, so AnyError finds
                    // no QuaneroFsmError to log.
                    return GoTo(LoginState.ErrorState);
                }
                // The subscriptions are made before the browser opens, so the login notice can
                // arrive while the user is still on the page.
                pubnubActor.Tell(new SubscribePubnubChannel(pubnubMachineIdChannel));
                pubnubActor.Tell(new SubscribeMessage(QuaneroConstants.PubnubMessageType.AUTHENTICATED_USER, Self));
                LocalizeData localizeData = (LocalizeData)fsmEvent.StateData;
                // The format fills {0} with the machine id, {1} with the locale and {2} with the
                // user code; a null, empty or blank locale becomes "en".
                var finalLoginUrl = string.Format(loginUrl, uniqueId, string.IsNullOrWhiteSpace(localizeData.Locale)?"en":localizeData.Locale, preAuthenticationData.UserCode);
                Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), new LoginUrl(finalLoginUrl)));
                // The browser is opened on a pool thread so the actor does not block on starting
                // the process; its result is not awaited.
                _ = Task.Run(() =>
                  {
                      systemProcess.OpenBrowser(finalLoginUrl);
                  });
                return GoTo(LoginState.WaitingForLoginSuccessfullMessageFromPubnub).Using(preAuthenticationData).ForMax(TimeSpan.FromSeconds(WAIT_TIMEOUT_PUBNUB_LOGIN_IN_SEC));
            }
            else if (fsmEvent.StateData is PreAuthenticationData preAuthenticationData && fsmEvent.FsmEvent is ForwardMessage<List<object>>)
            {
                logger.Info($"Got Login Message From Pubnub (while in FetchUserCodeAndDeviceCodeFinished)");
                return GoTo(LoginState.FetchTokenStarted).Using(preAuthenticationData);
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Waits for a StartLogin message from outside; its locale is kept for building the login
        /// URL once the codes arrive.
        /// </summary>
        private State<LoginState, IData> LoginRequired(Event<IData> fsmEvent)
        {
            StartLogin startLogin = fsmEvent.FsmEvent as StartLogin;
            if (startLogin != null)
            {
                LocalizeData stateData = new LocalizeData(startLogin.Locale);
                IDictionary<string, string> headers = new Dictionary<string, string>();
                // This request's id is not stored, so the next state accepts any ApiResponse as
                // the codes reply.
                ApiRequest apiRequest = new ApiRequest(Guid.NewGuid().ToString(), getUserCodeUrl, headers);
                restApiActor.Tell(apiRequest, Self);
                return GoTo(LoginState.FetchUserCodeAndDeviceCodeFinished).Using(stateData);
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Passes a stored login to SaveTokenInDBFinished, where HandleTransition's rule for this
        /// pair fires the event that moves it on.
        /// </summary>
        private State<LoginState, IData> AllReadyLoggedIn(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is InternalFireEvent && fsmEvent.StateData is AuthenticationAndUserData)
            {
                return GoTo(LoginState.SaveTokenInDBFinished).Using(fsmEvent.StateData);
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Handles the database lookup for an active stored login: both an auth record and user
        /// details mean already logged in, an error means ErrorState, and otherwise a fresh login
        /// is needed.
        /// </summary>
        private State<LoginState, IData> CurrentLoginStatus(Event<IData> fsmEvent)
        {
            FindOnlyActiveAuthenticationAndUserDetailResponse response = fsmEvent.FsmEvent as FindOnlyActiveAuthenticationAndUserDetailResponse;
            if (response != null)
            {
                if (response.AuthDetail != null && response.UserDetailData != null)
                {
                    // The stored token is decrypted here because SaveTokenInDBFinished decodes it
                    // as plain Base64.
                    return GoTo(LoginState.AllReadyLoggedIn).Using(new AuthenticationAndUserData(cryptoHelper.Decrypt(response.AuthDetail.Token), "", response.AuthDetail, response.UserDetailData));
                }
                else if (response.Error != null)
                {
                    logger.Error($"Error Faced While Getting Authentiation record From Db");
                    return GoTo(LoginState.ErrorState);
                }
                else
                {
                    // The parent is told a login is required, so it can send StartLogin, which
                    // LoginRequired waits for.
                    Context.Parent.Tell(new KeyValuePair<string, IData>(LoginState.LoginRequired.ToString(), StateData));
                    return GoTo(LoginState.LoginRequired);
                }
            }
            return Stay().Using(fsmEvent.StateData);
        }

        /// <summary>
        /// Starts or restarts the flow by asking the database for an active login; both the
        /// auto-fired event and an outside Initilizing message work.
        /// </summary>
        private State<LoginState, IData> Initializing(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is Initilizing || fsmEvent.FsmEvent is InternalFireEvent)
            {
                dbActor.Tell(new FindOnlyActiveAuthenticationAndUserDetailRequest());
                Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), StateData));
                return GoTo(LoginState.CurrentLoginStatus);
            }
            return Stay();
        }

        /// <summary>
        /// After an error that came with stored auth details, the restart waits for the database's
        /// successful reply to the inactive-record insert; otherwise the InternalFireEvent starts
        /// over at once.
        /// </summary>
        private State<LoginState, IData> InitializingLoginAfterError(Event<IData> fsmEvent)
        {
            if (StateData is AuthenticationCookieData authenticationCookieData && authenticationCookieData != null && authenticationCookieData.AuthDetail != null)
            {
                if (fsmEvent.FsmEvent is InsertAuthenticationResponseMessage response && response.IsSuccess)
                {
                    return GoTo(LoginState.Initilizing);
                }
                // An unsuccessful insert reply leaves the FSM here until another reply arrives.
                return Stay().Using(StateData);
            }
            else if (fsmEvent.FsmEvent is InternalFireEvent)
            {
                return GoTo(LoginState.Initilizing);
            }
            return Stay().Using(StateData);
        }

        /// <summary>
        /// Common error handling: clears the cookie header and the stored token, and tells the
        /// parent the error state before moving on.
        /// </summary>
        private State<LoginState, IData> AnyError(Event<IData> fsmEvent)
        {
            if (fsmEvent.FsmEvent is InternalFireEvent)
            {
                QuaneroFsmError error = StateData as QuaneroFsmError;
                if (error != null)
                {
                    logger.Info($"Error in login module with message - " + error.Message);
                }
                if (!httpHeadersRegistry.RemoveHeader("cookie"))
                {
                    logger.Error("[Login:LoginErrorState] Not able to remove cookie header");
                }
                dbActor.Tell(new DeleteTokenMessage());
                if (StateData is LoginError<AuthenticationCookieData> loginError)
                {
                    // The auth record is saved again with the same values but with the active flag
                    // false, so the next lookup does not treat it as logged in.
                    if (loginError != null && loginError.Data != null && loginError.Data.AuthDetail != null)
                    {
                        AuthenticationDetail detail = loginError.Data.AuthDetail.Clone();
                        dbActor.Tell(new InsertAuthenticationMessage(new List<AuthenticationDetail>() { new AuthenticationDetail(detail.GlobalUserId, detail.Token, detail.CreatedAt, detail.ModifiedAt, false) }));
                    }
                }
                Context.Parent.Tell(new KeyValuePair<string, IData>(StateName.ToString(), StateData));
                // The error data is kept so InitializingLoginAfterError can check whether to wait
                // for the insert reply.
                return GoTo(LoginState.InitilizingLoginAfterError).Using(StateData);
            }
            return Stay();
        }
        #endregion
        /// <summary>
        /// The actor arguments are passed in constructor order (db, Pubnub, REST), which differs
        /// from this method's parameter order.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem, IActorRef restClientActor, IActorRef pubnubActor, IActorRef dbActor, string uniqueId)
        {
            return DependencyResolver.For(actorSystem).Props<Login>(dbActor, pubnubActor, restClientActor, uniqueId);
        }

        #region InternalFireEvent
        /// <summary>
        /// Carries no data; its arrival alone moves auto-fired states along.
        /// </summary>
        class InternalFireEvent
        {
        }
        #endregion

        /// <summary>
        /// Undoes the status-change subscription whenever the actor stops, whether through CleanUp
        /// or otherwise.
        /// </summary>
        protected override void PostStop()
        {
            pubnubActor.Tell(new Quanero.Sharable.Common.Message.UnSubscribeMessage(QuaneroConstants.PubnubMessageType.STATUS_CHANGED, Self));
            base.PostStop();
        }
    }
}

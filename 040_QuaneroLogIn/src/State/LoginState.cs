/*
 * Names of the login state machine's states; the enum itself defines no transitions between them.
 */
namespace Quanero.LogIn.State
{
    /// <summary>
    /// Name of all the states available in the login FSM
    /// </summary>
    public enum LoginState
    {
        /// <summary>
        /// Members get implicit values from 0 upward in declaration order, so Initilizing is 0 and
        /// InitilizingLoginAfterError is 20, and inserting or reordering members shifts the number
        /// of every later one.
        /// </summary>
        Initilizing,
        CurrentLoginStatus,
        AllReadyLoggedIn,
        LoginRequired,
        FetchUserCodeAndDeviceCodeFinished,
        WaitingForLoginSuccessfullMessageFromPubnub,
        PullingStartedToVerifyLoginState,
        CheckLoginStatusUsingPulling,
        SubscribeToPubnubActorToReceivedLoginSuccessfullMessageStarted,
        FetchTokenFinished,
        SaveTokenInDBFinished,
        FetchInitilizationDataStarted,
        FetchInitilizationDataFinished,
        SaveAuthenticationDataInDBFinished,
        SaveUserDataInDBFinished,
        CleanUp,
        LoginSuccessFullFinished,
        BroadCastLoginSuccessFullFinishedMessageToUIAndOthers,
        FetchTokenStarted,
        ErrorState,
        InitilizingLoginAfterError
    }
}

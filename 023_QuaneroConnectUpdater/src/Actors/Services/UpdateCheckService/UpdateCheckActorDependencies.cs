/*
 * Groups eight service interfaces into one immutable positional record with value equality over
 * its members, so they can be passed as a single object.
 */
using Quanero.ConnectUpdater.Services;
using Quanero.ConnectUpdater.Utils;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Actors.Services.UpdateCheckService;

public sealed record UpdateCheckActorDependencies(
    IConnectIdentityService ConnectIdentityService,
    IConnectServiceAppDeprecatedBlocked ConnectServiceAppDeprecatedBlocked,
    IConnectServiceLogout ConnectServiceLogout,
    IDeprecationBlocklistService DeprecationBlocklistService,
    IBuildInfo BuildInfo,
    IProxyCredentialsManager ProxyCredentialsManager,
    IProxyCredentialRequester ProxyCredentialRequester,
    IUpdaterUtils UpdaterUtils
);

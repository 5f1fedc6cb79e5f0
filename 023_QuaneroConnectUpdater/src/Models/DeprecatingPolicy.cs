/*
 * Three independent flags; the record enforces no combination among them.
 */
namespace Quanero.ConnectUpdater.Models;

public sealed record DeprecatingPolicy(
    bool Deprecating,
    bool Deprecated,
    bool DeprecatedAndBlocked);

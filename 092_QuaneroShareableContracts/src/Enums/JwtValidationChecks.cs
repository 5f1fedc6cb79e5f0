namespace Quanero.Shareable.Contracts.Enums;

[Flags]
public enum JwtValidationChecks
{
    None       = 0,
    Signature  = 1 << 0, // 1
    Issuer     = 1 << 1, // 2
    Audience   = 1 << 2, // 4
    Lifetime   = 1 << 3, // 8

    /// <summary>
    /// Requests every check at once: 1 + 2 + 4 + 8 = 15.
    /// </summary>
    StandardIdToken = Signature | Issuer | Audience | Lifetime,

    // Other spelling used by callers; same value as StandardIdToken.
    All = Signature | Issuer | Audience | Lifetime,
}

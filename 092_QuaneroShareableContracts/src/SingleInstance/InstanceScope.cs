namespace Quanero.Shareable.Contracts.SingleInstance;

/// <summary>
/// User is the zero value, so an unset scope means User.
/// </summary>
public enum InstanceScope
{
    User,
    System
}

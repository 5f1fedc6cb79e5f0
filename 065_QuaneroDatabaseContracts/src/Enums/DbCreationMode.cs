namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// CreateIfMissing is 0 and therefore the default when no mode is given.
/// </summary>
public enum DbCreationMode
{
    CreateIfMissing, // e.g., migrations
    UseExistingOnly // e.g., runtime initialization safety
}

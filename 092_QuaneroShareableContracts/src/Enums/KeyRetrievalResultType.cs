namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Existing is the zero value, so an unassigned field reads as Existing.
/// </summary>
public enum KeyRetrievalResultType
{
    Existing,
    GeneratedNew,
    FallbackGenerated,

    // Other spellings used by callers; same values as above.
    FetchedValueFromSecureVault = Existing,
    SetValueToSecureVault = GeneratedNew,
    FailedToFetchOrCreateKey_TemporaryKeyReturned = FallbackGenerated,
}

/*
 * Kinds of font conflict; Unknown comes last, so its value is four.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ConflictType
{
    Source,
    Format,
    Version,
    Duplicate,
    Unknown
}

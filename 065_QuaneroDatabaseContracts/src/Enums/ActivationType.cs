/*
 * Kinds of font activation, numbered implicitly from Permanent at zero.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ActivationType
{
    Permanent,
    Temporary,
    Activation,
    Document,
    Global,
    Manual,
    OnDemand,
    Project,
    Single,
    Static,
    System,
    UserActivation,
}

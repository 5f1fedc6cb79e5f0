/*
 * Who made a resolution decision: the system, which is the default, or the user.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ResolutionDecisionSource
{
    System,
    User
}

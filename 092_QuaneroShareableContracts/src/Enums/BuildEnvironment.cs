/*
 * Lists build stages; the zero default value is PreProduction, not Development.
 */
namespace Quanero.Shareable.Contracts.Enums;

public enum BuildEnvironment
{
    PreProduction,
    Production,
    Development,
    QA,
    UAT,
    Beta,
}

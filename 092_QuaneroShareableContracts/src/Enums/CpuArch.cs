namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Distinguishes 32-bit from 64-bit variants; the zero value is INTEL.
/// </summary>
public enum CpuArch
{
    INTEL,
    INTEL64,
    ARM,
    ARM64,
}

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

    // Other spellings used by callers; they share the values above, so ToString keeps the
    // declared names. Add new distinct members above this block.
    X86 = INTEL,
    X64 = INTEL64,
    Arm = ARM,
    Arm64 = ARM64,
    IL64 = ARM64,
}

/*
 * Lists four CPU architectures: INTEL, INTEL64, ARM and ARM64; INTEL is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum CPU_ARCH
    {
        INTEL,
        INTEL64,
        ARM,
        ARM64,
    }
}

/*
 * Lists four CPU architectures, which ISystemInfo reports through its CpuArchitecture property.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum CPU_ARCH { INTEL, INTEL64, ARM, ARM64 }
}

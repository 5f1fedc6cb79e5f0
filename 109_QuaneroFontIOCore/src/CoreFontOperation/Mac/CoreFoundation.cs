// Stand-in for the macOS CoreFoundation calls (CFArray, CFString, CFRelease) and the MacUtils
// NSString/NSURL helpers used by CoreFontOperationMac, so the Mac branch runs on this Linux machine
// against the libFontIOCore stand-in (stubs/libFontIOCore). Objects use that stand-in's layout: a
// CFString is a NUL-terminated UTF-8 string, a CFArray is [count][values...]; both are native
// (CoTaskMem) blocks released with CFRelease.
using System.Runtime.InteropServices;

namespace Quanero.FontIO.Core.CoreFontOperation.Mac
{
    internal static class CoreFoundation
    {
        /// <summary>
        /// The array does not retain its values (as with zero callbacks on the Mac).
        /// </summary>
        public static nint CFArrayCreate(nint allocator, nint[] values, long numValues, nint callBacks)
        {
            nint array = Marshal.AllocCoTaskMem((int)(numValues + 1) * IntPtr.Size);
            Marshal.WriteIntPtr(array, (nint)numValues);
            for (int index = 0; index < numValues; index++)
            {
                Marshal.WriteIntPtr(array, (index + 1) * IntPtr.Size, values[index]);
            }
            return array;
        }

        public static long CFArrayGetCount(nint array) => Marshal.ReadIntPtr(array);

        public static nint CFArrayGetValueAtIndex(nint array, long index) => Marshal.ReadIntPtr(array, (int)(index + 1) * IntPtr.Size);

        /// <summary>
        /// Strings are held as UTF-8, so the pointer is the string itself.
        /// </summary>
        public static nint CFStringGetCStringPtr(nint theString, CFStringEncoding encoding) => theString;

        public static void CFRelease(nint cf) => Marshal.FreeCoTaskMem(cf);
    }

    internal static class MacUtils
    {
        public static nint ToNSString(string value) => Marshal.StringToCoTaskMemUTF8(value);

        /// <summary>
        /// A file URL for a file system path.
        /// </summary>
        public static nint ToNSURL(string path) => Marshal.StringToCoTaskMemUTF8(new Uri(path).AbsoluteUri);
    }
}

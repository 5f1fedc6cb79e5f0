/*
 * Wraps the native libFontIOCore.dylib library and a few CoreFoundation string calls so managed
 * code can register and unregister font files, list active fonts, fetch installed-font metadata
 * and query activation status on macOS. Each public method turns the given path strings into CF
 * objects through MacUtils, packs them into a CFArray and passes it to a native entry point with
 * ref output pointers. It then turns the outputs into managed strings. ANSI C strings are freed
 * with Marshal.FreeCoTaskMem, and CF objects are freed with CFRelease through ReleaseMemory.
 * Exceptions raised inside each method's try block are caught and returned as result objects or
 * messages, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Quanero.FontIO.Core.Interface.CoreFontOperation.Mac;
using Quanero.FontIO.Core.Model;
using Newtonsoft.Json;
using Serilog;

namespace Quanero.FontIO.Core.CoreFontOperation.Mac
{
    /// <summary>
    /// Holds no state besides the injected logger, so calls do not depend on each other or on call
    /// order.
    /// </summary>
    public class CoreFontOperationMac : ICoreFontOperationMac
    {
        /// <summary>
        /// Used only by GetAllActiveFonts and GetAllInstalledFontsInfo, while register and
        /// unregister return their messages to the caller instead of logging them.
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// Name of the framework that should be loaded
        /// </summary>
        private const string FontIOFramework = "libFontIOCore.dylib";

        #region DLL Imports
        /// <summary>
        /// The fourth parameter receives a CFArray of CFString failure entries, which is read by
        /// ParseErrorToList and freed with CFRelease. The fifth receives an ANSI C string holding
        /// one error for the whole call.
        /// </summary>
        [DllImport(FontIOFramework, EntryPoint = "RegisterFontWithUrls",
                                              CallingConvention = CallingConvention.Cdecl,
                                              ExactSpelling = true, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern void RegisterFontWithUrls(IntPtr fontUrls, CTFontManagerScope scope, bool enable,
                                                               ref IntPtr error, ref IntPtr exceptionErrors);

        /// <summary>
        /// Has the same output contract as RegisterFontWithUrls but no enable flag.
        /// </summary>
        [DllImport(FontIOFramework, EntryPoint = "UnregisterFontWithUrls",
                                              CallingConvention = CallingConvention.Cdecl,
                                              ExactSpelling = true, CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern void UnregisterFontWithUrls(IntPtr fontUrls, CTFontManagerScope scope,
                                                                             ref IntPtr error, ref IntPtr exceptionErrors);

        /// <summary>
        /// Output receives an ANSI string holding a JSON array of strings, and errors receives an
        /// ANSI message. Both are freed with FreeCoTaskMem by GetAllActiveFonts.
        /// </summary>
        [DllImport(FontIOFramework, EntryPoint = "GetActiveFonts",
                                              CallingConvention = CallingConvention.Cdecl,
                                              ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern void GetActiveFonts(ref IntPtr output, ref IntPtr errors);

        /// <summary>
        /// Both outputs are ANSI C strings. The input CFArray holds the CFStrings built from the
        /// existing font paths.
        /// </summary>
        [DllImport(FontIOFramework, EntryPoint = "GetInstalledFontsInfoByEscapingMetadataForExistingFonts",
                                              CallingConvention = CallingConvention.Cdecl,
                                              ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern void GetInstalledFontsInfoByEscapingMetadataForExistingFonts(IntPtr existingFontsUrlRef,
                                                                                           ref IntPtr output, ref IntPtr errors);

        /// <summary>
        /// Unlike the other imports, this one takes a CFArray built with MacUtils.ToNSURL and
        /// writes a CFString, not a C string, so the result goes through CFStringToManaged and
        /// CFRelease.
        /// </summary>
        [DllImport(FontIOFramework, EntryPoint = "GetFontsActivationStatusByFontPaths",
                                              CallingConvention = CallingConvention.Cdecl,
                                              ExactSpelling = true,
                                              CharSet = CharSet.Ansi)]
        private static extern void GetFontsActivationStatusByFontPaths(IntPtr fontsUrlsRef, ref IntPtr output);

        /// <summary>
        /// Returns the string length in UTF-16 code units, which feeds the buffer-size calculation
        /// in CFStringToManaged.
        /// </summary>
        [DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
        private static extern nint CFStringGetLength(IntPtr theString);

        /// <summary>
        /// Gives the worst-case byte count for that length in the encoding, without room for a
        /// terminator.
        /// </summary>
        [DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
        private static extern nint CFStringGetMaximumSizeForEncoding(nint length, uint encoding);

        /// <summary>
        /// Returns nonzero only when the whole string fit into the buffer and was converted.
        /// </summary>
        [DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
        private static extern byte CFStringGetCString(IntPtr theString, IntPtr buffer, nint bufferSize, uint encoding);
        #endregion
        public CoreFontOperationMac(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Get All fonts information from Mac font Manager 
        /// </summary>
        /// <returns>All registered System Fonts list</returns>
        public GetAvailableFontsApiResult GetAllActiveFonts()
        {
            var serializedFontsInfo = string.Empty;
            nint output = IntPtr.Zero;
            nint error = IntPtr.Zero;
            var fontsList = new List<string>();
            try
            {
                // The native side may set output, error or both, so each one is checked
                // separately.
                GetActiveFonts(ref output, ref error);

                // A reported error is logged and freed but does not stop parsing of output, so a
                // partial list can still be returned.
                if (error != IntPtr.Zero)
                {
                    var errorMessage = Marshal.PtrToStringAnsi(error) ?? string.Empty;
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        logger.Error($"[GetAllActiveFonts] Exception while getting all fonts with error :: {errorMessage}");
                    }

                    Marshal.FreeCoTaskMem(error);
                    error = IntPtr.Zero;
                }

                // A zero output pointer becomes an empty string before deserialization.
                serializedFontsInfo = output != IntPtr.Zero ? Marshal.PtrToStringAnsi(output) : string.Empty;

                // Example: an output of ["Menlo","Helvetica"] gives a list of two names and logs a
                // count of 2.
                fontsList = JsonConvert.DeserializeObject<List<string>>(serializedFontsInfo);
                
                // The ?. guards against the deserializer returning null, in which case the count
                // logs as blank and the null list is passed into the result.
                logger.Information($"[GetAllActiveFonts] fonts list count: {fontsList?.Count}");
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"[GetAllActiveFonts] Exception while getting all fonts");
                
                // The exception is wrapped in the result and not rethrown.
                return new GetAvailableFontsApiResult(ex);
            }

            // Output is released only here on the success path, after its text has been copied
            // into a managed string.
            if (output != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(output);
                output = IntPtr.Zero;
            }

            return new GetAvailableFontsApiResult(fontsList);
        }

        /// <summary>
        /// Register font paths in the scope based on the enable flag
        /// </summary>
        /// <param name="fontPaths"></param>
        /// <param name="scope"></param>
        /// <param name="enable"></param>
        /// <returns>failure entries of the fonts that failed to register (each holds the font's path) and errors of the call as a whole</returns>
        public (IList<string> registerFailPaths, IList<string> officialRegisterErrorPaths)
                               RegisterFontsByPathUrls(IList<string> fontPaths, CTFontManagerScope scope, bool enable)
        {
            IList<string> resultPaths = new List<string>();
            IList<string> errorPaths = new List<string>();
            // Each path becomes a CF string handle. An empty list is not rejected here, so the
            // native call runs with an empty array.
            nint[] fontUrlPtr = Array.ConvertAll<string, nint>(fontPaths.ToArray(), url => MacUtils.ToNSString(url));
            // Passing IntPtr.Zero for the callbacks makes CoreFoundation store the raw handles
            // without retaining them.
            nint fontUrls = CoreFoundation.CFArrayCreate(IntPtr.Zero, fontUrlPtr, fontUrlPtr.Length, IntPtr.Zero);

            try
            {
                IntPtr cfStringError = IntPtr.Zero;
                IntPtr error = IntPtr.Zero;

                // The CFArray of per-font failures goes into cfStringError, and the whole-call
                // message goes into error.
                RegisterFontWithUrls(fontUrls, scope, enable, ref cfStringError, ref error);

                // A non-empty whole-call message goes into the second tuple list, which is kept
                // apart from the per-font failures.
                if (error != IntPtr.Zero)
                {
                    var errorMessage = Marshal.PtrToStringAnsi(error) ?? string.Empty;
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorPaths.Add(errorMessage);
                    }

                    error = IntPtr.Zero;
                }

                // The array written to cfStringError holds the per-font failure entries.
                // Empty or unreadable entries are dropped.
                resultPaths = ParseErrorToList(cfStringError);
                ReleaseMemory(cfStringError);
            }
            catch (Exception ex)
            {
                // Any exception becomes a whole-call message, and resultPaths keeps whatever it
                // held when the exception was thrown.
                errorPaths.Add(ex.Message);
            }

            // Runs after the try/catch so the input array is released whether or not the native
            // call failed.
            ReleaseMemory(fontUrls);

            return (registerFailPaths: resultPaths, officialRegisterErrorPaths: errorPaths);
        }

        /// <summary>
        /// Unregister font paths in the scope 
        /// </summary>
        /// <param name="fontPaths"></param>
        /// <param name="scope"></param>
        /// <returns>failure entries of the fonts that failed to unregister (each holds the font's path) and errors of the call as a whole</returns>
        public (IList<string> unRegisterFailPaths, IList<string> officialUnRegisterErrorPaths)
                 UnRegisterFontsByPathUrls(IList<string> fontPaths, CTFontManagerScope scope)
        {
            IList<string> resultPaths = new List<string>();
            IList<string> errorPaths = new List<string>();

            // An empty request returns two empty lists without creating CF objects or calling
            // native code.
            if (!fontPaths.Any())
            {
                return (resultPaths, errorPaths);
            }

            nint[] fontUrlPtr = Array.ConvertAll<string, nint>(fontPaths.ToArray(), url => MacUtils.ToNSString(url));

            nint fontUrls = CoreFoundation.CFArrayCreate(IntPtr.Zero, fontUrlPtr, fontUrlPtr.Length, IntPtr.Zero);

            try
            {
                IntPtr cfStringError = IntPtr.Zero;
                IntPtr error = IntPtr.Zero;

                // Shares the output handling of RegisterFontsByPathUrls, so callers can treat both
                // tuples the same way.
                UnregisterFontWithUrls(fontUrls, scope, ref cfStringError, ref error);

                if (error != IntPtr.Zero)
                {
                    var errorMessage = Marshal.PtrToStringAnsi(error) ?? string.Empty;
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorPaths.Add(errorMessage);
                    }

                    error = IntPtr.Zero;
                }

                // As in registration, the returned CFArray holds the per-font failure entries.
                resultPaths = ParseErrorToList(cfStringError);
                ReleaseMemory(cfStringError);
            }
            catch (Exception ex)
            {
                // As in registration, exceptions show up only as messages in the second list.
                errorPaths.Add(ex.Message);
            }

            // The input array is released on both paths because the catch does not rethrow.
            ReleaseMemory(fontUrls);

            return (unRegisterFailPaths: resultPaths, officialUnRegisterErrorPaths: errorPaths);
        }

        /// <summary>
        /// Get font information of existing installed font paths.
        /// As the metadata info will have special characters which should be escaped as string
        /// </summary>
        /// <param name="existingInstalledFontsPath">All installed fonts path</param>
        /// <returns>All installed fonts metadata information</returns>
        public InstalledFontsApiResult GetAllInstalledFontsInfo(IList<string> existingInstalledFontsPath)
        {
            nint output = IntPtr.Zero;
            nint error = IntPtr.Zero;

            // Each installed path becomes a CF string handle in the same way as in registration.
            nint[] fontUrlPtr = Array.ConvertAll<string, nint>(existingInstalledFontsPath.ToArray(), cfs => MacUtils.ToNSString(cfs));
            nint installedFontsUrlRef = CoreFoundation.CFArrayCreate(IntPtr.Zero, fontUrlPtr, fontUrlPtr.Length, IntPtr.Zero);

            try
            {
                // Fills output with the metadata text and error with an optional message.
                GetInstalledFontsInfoByEscapingMetadataForExistingFonts(installedFontsUrlRef, ref output, ref error);

                var errorMessage = string.Empty;
                var installedFontsInfo = string.Empty;

                // The error is only logged, so a call that reports an error can still return
                // whatever metadata was produced.
                if (error != IntPtr.Zero)
                {
                    errorMessage = Marshal.PtrToStringAnsi(error) ?? string.Empty;
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        logger.Error($"[CoreFontOperationMac:GetAllInstalledFontsInfo] Exception while getting installed fonts with error :: {errorMessage}");
                    }

                    error = IntPtr.Zero;
                }

                // The text is copied into a managed string before the native buffer is freed.
                if (output != IntPtr.Zero)
                {
                    installedFontsInfo = Marshal.PtrToStringAnsi(output);

                    Marshal.FreeCoTaskMem(output);
                    output = IntPtr.Zero;
                }

                // The input array is released before returning. The catch block releases it on the
                // exception path.
                ReleaseMemory(installedFontsUrlRef);

                // Null text becomes an empty string, so callers get a non-null payload on success.
                return new InstalledFontsApiResult(installedFontsInfo ?? string.Empty);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"[CoreFontOperationMac:GetAllInstalledFontsInfo] Exception while getting installed fonts");
                ReleaseMemory(installedFontsUrlRef);

                return new InstalledFontsApiResult(ex);
            }
        }

        /// <summary>
        /// Gets activation status for given font paths
        /// </summary>
        /// <param name="fontPaths"></param>
        /// <returns>Activation result of specified fonts</returns>
        public FontsActivationStatusApiResult GetFontsActivationStatusByFontPaths(IList<string> fontPaths)
        {
            var statusOutput = IntPtr.Zero;
            // Paths are converted to CF URLs here, not CF strings, to match what the native status
            // call takes.
            var fontUrlPtr = Array.ConvertAll<string, nint>(fontPaths.ToArray(), path => MacUtils.ToNSURL(path));

            var fontUrlsRef = CoreFoundation.CFArrayCreate(IntPtr.Zero, fontUrlPtr, fontUrlPtr.Length, IntPtr.Zero);

            try
            {
                GetFontsActivationStatusByFontPaths(fontUrlsRef, ref statusOutput);
                // When no direct UTF-8 buffer exists, the text is copied out with CFStringGetCString.
                var serializedStatus = CFStringToManaged(statusOutput);
                // The status result is a CF object, so it is released with CFRelease after its
                // text has been copied.
                ReleaseMemory(statusOutput);
                ReleaseMemory(fontUrlsRef);

                // A zero status pointer makes CFStringToManaged return null, which is turned into
                // an empty string.
                return new FontsActivationStatusApiResult(serializedStatus ?? string.Empty);
            }
            catch (Exception ex)
            {
                // The exception is returned inside the result, and the input array is released
                // here.
                ReleaseMemory(fontUrlsRef);

                return new FontsActivationStatusApiResult(ex);
            }
        }
        #region PRIVATE METHODS
        /// <summary>
        /// Reads a CFArray of CF strings into a managed list. A zero pointer gives an empty list.
        /// Items with empty text are skipped, so the count can be lower than CFArrayGetCount.
        /// </summary>
        private IList<string> ParseErrorToList(nint err)
        {
            // A zero pointer skips the loop and returns this empty list.
            IList<string> errors = new List<string>();

            if (err != IntPtr.Zero)
            {
                var count = CoreFoundation.CFArrayGetCount(err);
                for (int index = 0; index < count; index++)
                {
                    // The item is fetched under the Get rule, so it is borrowed and not released
                    // here. The caller releases the whole array afterwards.
                    var itemPtr = CoreFoundation.CFArrayGetValueAtIndex(err, index);
                    var itemString = CFStringToManaged(itemPtr);
                    // Example: an array of three entries where one is empty yields a list of two.
                    if (!string.IsNullOrEmpty(itemString))
                    {
                        errors.Add(itemString);
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Reads a CFString as UTF-8, copying it when no direct buffer is available.
        /// </summary>
        private static string CFStringToManaged(nint cfString)
        {
            // Callers turn this null into an empty string or skip the item.
            if (cfString == IntPtr.Zero)
            {
                return null;
            }

            // CFStringGetCStringPtr may return zero when the string has no internal UTF-8 buffer.
            // PtrToStringUTF8 then gives null, and the code falls through to the copying path.
            var direct = Marshal.PtrToStringUTF8(CoreFoundation.CFStringGetCStringPtr(cfString, CFStringEncoding.kCFStringEncodingUTF8));
            if (direct != null)
            {
                return direct;
            }

            var encoding = (uint)CFStringEncoding.kCFStringEncodingUTF8;
            // One byte is added for the NUL terminator that CFStringGetCString writes. For
            // example, a reported maximum of 30 bytes allocates 31.
            nint size = CFStringGetMaximumSizeForEncoding(CFStringGetLength(cfString), encoding) + 1;
            var buffer = Marshal.AllocHGlobal(size);
            try
            {
                // A zero result means the conversion failed or did not fit, and null is returned.
                return CFStringGetCString(cfString, buffer, size, encoding) != 0 ? Marshal.PtrToStringUTF8(buffer) : null;
            }
            finally
            {
                // The buffer is freed in finally, so it is released even if reading the buffer
                // throws.
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Private method to safely release the pointer
        /// </summary>
        /// <param name="ptr"></param>
        private void ReleaseMemory(nint ptr)
        {
            // CFRelease must not be given a null reference, so zero handles are skipped. Only CF
            // objects come here, while C-string outputs go to FreeCoTaskMem instead.
            if (ptr != IntPtr.Zero)
            {
                CoreFoundation.CFRelease(ptr);
            }
        }
        #endregion
    }
}

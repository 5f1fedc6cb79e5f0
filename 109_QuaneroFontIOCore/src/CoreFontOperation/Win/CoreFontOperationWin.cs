using Quanero.FontIO.Core.Interface.CoreFontOperation.Win;
using System.Runtime.InteropServices;
using Serilog;
using System.Text.Json;
using Quanero.FontIO.Core.Model;

namespace Quanero.FontIO.Core.CoreFontOperation.Win
{
    /// <summary>
    /// This class provides methods to register and deregister the fonts during font asset sync
    /// These method used to do the local font operation and install/remove the fonts from local system
    /// </summary>
    public class CoreFontOperationWin : ICoreFontOperationWin
    {
        private readonly ILogger logger;
        /// <summary>
        /// The broadcast handle sends the message to every top-level window.
        /// </summary>
        private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);
        private const uint WM_FONTCHANGE = 0x001D;

        private const string GDIClientDll = "gdi32.dll";
        private const string FontIOCoreDll = "FontIOLibWin.dll";
        private const string UserDll = "user32.dll";

        /// <summary>
        /// This method is used to install a font on Windows
        /// </summary>
        /// <param name="fontPath">Font file path</param>
        /// <returns>Returns a positive value if success, else 0</returns>
        [DllImport("gdi32.dll", EntryPoint = "AddFontResource")]
		public static extern int AddFontResource(string fontPath);

        /// <summary>
        /// This method is used for uninstalling the font on windows
        /// </summary>
        /// <param name="fontPath">Font file path</param>
        /// <returns>Returns a non-zero value if success, else 0</returns>
        [DllImport("gdi32.dll", EntryPoint = "RemoveFontResource")]
		public static extern int RemoveFontResource(string fontPath);

        /// <summary>
        /// This method is used to retrieve metadata from installed fonts based on the paths of the existing fonts.
        /// </summary>
        /// <param name="output">The address where metadata is stored.</param>
        /// <param name="errors">The address where errors are stored.</param>
        /// <param name="existingFonts">An array of strings holding existing font paths.</param>
        /// <param name="size">The number of elements in the existingFonts array.</param>
        [DllImport(FontIOCoreDll, CallingConvention = CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true)]
        private static extern void GetInstGetInstalledFontsInfoByEscapingMetadataForExistingFonts(ref IntPtr output, ref IntPtr errors, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] existingFonts, int size);

        /// <summary>
        /// SendNotifyMessage returns without waiting for the receiving windows to handle the
        /// message, so a broadcast does not block on hung windows.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(UserDll, EntryPoint = "SendNotifyMessage")]
        public static extern bool SendNotifyMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, System.IntPtr lParam);
        public CoreFontOperationWin(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Both GDI calls return zero on failure and a positive count on success, so any value
        /// above zero means success.
        /// </summary>
        private bool InvokeFontOperation(Func<string, int> operation, string path)
        {
            return operation.Invoke(path) > 0;
        }

        /// <summary>
        /// Reads size consecutive pointer-sized slots from the native array and copies each as an
        /// ANSI string. size must not be larger than the number of entries the native side wrote.
        /// </summary>
        private List<string> IntPtrToStringList(IntPtr charPtrArray, int size)
        {
            List<string> stringList = new List<string>();

            // Traverse the memory block and convert the strings
            for (int i = 0; i < size; i++)
            {
                stringList.Add(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(charPtrArray + (i * IntPtr.Size))));
            }

            return stringList;
        }

        /// <summary>
        /// This method is used to install a font on Windows
        /// </summary>
        /// <param name="fontPath">Font file path</param>
        /// <returns>Returns True is success, else False.</returns>
        public bool RegisterFontByPath(string fontPath)
        {
            return InvokeFontOperation(AddFontResource, fontPath);
        }

        /// <summary>
        /// This method is used for uninstalling the font on windows
        /// </summary>
        /// <param name="fontPath">Font file path</param>
        /// <returns>Returns True is success, else False.</returns>
        public bool UnregisterFontByPath(string fontPath)
        {
            return InvokeFontOperation(RemoveFontResource, fontPath);
        }

        /// <summary>
        /// Get metadata of all installed fonts based on the paths of the existing fonts.
        /// </summary>
        /// <param name="existingFonts">List of existing font paths.</param>
        /// <returns>InstalledFontsApiResult containing metadata information.</returns>
        public InstalledFontsApiResult GetAllInstalledFontsInfo(IList<string> existingFonts)
        {
            IntPtr fontMetaDataPtr = IntPtr.Zero;
            IntPtr errorPtr = IntPtr.Zero;
            var metaInfo = string.Empty;
            var errorsStr = string.Empty;
            try
            {
                logger.Information("GetAllInstalledFontsInfo: {existingFonts}", existingFonts.Count);
                // The array is passed together with its element count; the native side writes the
                // output and error string pointers through the ref arguments.
                GetInstGetInstalledFontsInfoByEscapingMetadataForExistingFonts(ref fontMetaDataPtr, ref errorPtr, existingFonts.ToArray(), existingFonts.Count());

                if (errorPtr != IntPtr.Zero)
                {
                    // A native error is only logged; the metadata string is still read and
                    // returned below.
                    errorsStr = Marshal.PtrToStringAnsi(errorPtr) ?? string.Empty;
                    if (!string.IsNullOrEmpty(errorsStr))
                    {
                        logger.Error("[CoreFontOperationWin:GetAllInstalledFontsInfo] Error while getting installed fonts info: " + errorsStr);
                    }
                    // The message is already copied into a managed string, so the native buffer
                    // is freed here and the pointer cleared.
                    Marshal.FreeCoTaskMem(errorPtr);
                    errorPtr = IntPtr.Zero;
                }
                logger.Information("errorsStr :" + errorsStr);
                metaInfo = fontMetaDataPtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(fontMetaDataPtr) : string.Empty;
                // Freed once copied, as the Mac side does; freeing a zero pointer does nothing.
                Marshal.FreeCoTaskMem(fontMetaDataPtr);
                fontMetaDataPtr = IntPtr.Zero;

                // Returns the metadata text as it came from the native side; an empty string means
                // no metadata was returned. Exceptions, including a failed library load, come back
                // as an error result.
                return new InstalledFontsApiResult(metaInfo ?? string.Empty);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CoreFontOperationWin:GetAllInstalledFontsInfo] Exception while getting installed fonts info");
                return new InstalledFontsApiResult(ex);
            }
        }


        /// <summary>
        /// This method is used to send font change notification explicitly forcefully (Some times font change notification is lost while background activity)
        /// </summary>
        /// <returns>Returns True is success, else False.</returns>
        public bool SendFontChangeNotificationToSystem()
        {
            try
            {
                // wParam and lParam are zero because this message carries no data.
                return SendNotifyMessage(HWND_BROADCAST, WM_FONTCHANGE, (UIntPtr)0, (IntPtr)0);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CoreFontOperationWin:SendFontChangeNotificationToSystem] Exception while sending font change notification to system");
                return false;
            }
        }
    }
}

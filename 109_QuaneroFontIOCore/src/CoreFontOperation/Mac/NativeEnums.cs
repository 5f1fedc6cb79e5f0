using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quanero.FontIO.Core.CoreFontOperation.Mac
{
    /// <summary>
    /// Specifies the font manager scope for fonts.
    /// </summary>
    public enum CTFontManagerScope : uint
    {
        /// <summary>
        /// error
        /// </summary>
        None,

        ///<summary>Fonts are available only within the current process (i.e. the process calling CTFontManagerRegisterFontsForURL).  The fonts will immediately be made available within this process and will be made unavailable when this process exits.  The process can selectively deactivate the fonts by calling <a href="https://developer.apple.com/documentation/coretext/ctfontmanagerunregisterfontsforurl(_:_:_:)">CTFontManagerUnregisterFontsForURL</a>.</summary>
        Process,

        /// <summary>
        /// Fonts are available to all users on macOS (see Font Book.app).  On platforms other than macOS, this value will behave identically to CTFontScopeUser.  This container can only be modified by user with Administrator privileges
        /// </summary>
        User = 2,

        /// <summary>Fonts are available to all users.  The fonts will remain registered until the system restarts.  When the system restarts, they must be re-registered by calling <a href="https://developer.apple.com/documentation/coretext/ctfontmanagerregisterfontsforurl(_:_:_:)">CTFontManagerRegisterFontsForURL</a> and <a href="https://developer.apple.com/documentation/coretext/ctfontmanagerregisterfontscontextforurl(_:_:_:)">CTFontManagerRegisterFontsForURLs</a>.</summary>
        [SupportedOSPlatform("ios13.0"), SupportedOSPlatform("tvos13.0")]
        Persistent = 2,

        /// <summary>Fonts are available only to the user who registered them.  Only the user who calls <a href="https://developer.apple.com/documentation/coretext/ctfontmanagerregisterfontsforurl(_:_:_:)">CTFontManagerRegisterFontsForURL</a> and specifies the <a href="https://developer.apple.com/documentation/coretext/ctfontmanagerscope/session">CTFontManagerScope.Session</a> can specify the CTFontManagerScopeSession.  Those fonts will immediately be made available to that user, and will remain registered until the session ends (i.e. the system restarts), or until the user calls <a href="https://developer.apple.com/documentation/coretext/ctfontmanagerunregisterfontsforurl(_:_:_:)">CTFontManagerUnregisterFontsForURL</a>.</summary>
        [UnsupportedOSPlatform("ios"), UnsupportedOSPlatform("tvos"), UnsupportedOSPlatform("maccatalyst")]
        Session,
    }

    /// <summary>
    /// An enumeration specifying the expected interpretation and path separators for strings interpreted as paths
    /// </summary>
    public enum CFURLPathStyle : long
    {
        /// <summary>
        /// Backed by long to match the native width of the CoreFoundation path-style type.
        /// </summary>
        kCFURLPOSIXPathStyle = 0
    }

    /// <summary>
    /// An enumeration specifying the encoding of strings that are results of Core Foundation operations.
    /// </summary>
    public enum CFStringEncoding : uint
    {

        /// <summary>
        /// These are CoreFoundation's own encoding identifiers and are passed to
        /// CFStringGetCStringPtr unchanged. Changing a value would request a different encoding
        /// from CoreFoundation.
        /// </summary>
        kCFStringEncodingUTF8 = 0x8000100,
        kCFStringEncodingUTF16LE = 0x14000100,
    }
}


namespace Quanero.FontIO.Core.Interface
{
    /// <summary>
    /// Returns the platform-specific font manager so callers can stay platform-neutral.
    /// </summary>
    public interface IFontManagerFactory
    {
        /// <summary>
        /// Create the font operational manager
        /// create the <see cref="WinFontManager"/>
        /// create the <see cref="MacFontManager"/>
        /// </summary>
        /// <returns>IFontManager instance object</returns>
        IFontManager Create();
    }
}

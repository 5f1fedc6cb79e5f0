
namespace Quanero.FontIO.Interface
{
    /// <summary>
    /// Supplies file system paths used by the FontIO library.
    /// </summary>
    public interface IFontIOPathHelper
    {
        /// <summary>
        /// FontIO Core Lib Log Path
        /// </summary>
        public string FontIOCoreLibLogPath { get; }
    }
}

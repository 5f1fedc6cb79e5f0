using Quanero.Sharable.Common.Interface;

namespace Quanero.FontIO.Interface
{
    /// <summary>
    /// Each call creates a new helper instance, for either FontIO paths or general Quanero paths.
    /// Callers that need consistent values should hold on to one instance rather than call again.
    /// </summary>
    public interface IFontIOPathHelperFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IFontIOPathHelper"/>
        /// </summary>
        /// <returns><see cref="IFontIOPathHelper"/></returns>
        IFontIOPathHelper CreateFontIOPathHelperInstance();

        /// <summary>
        /// Create new instance of IPathHelper
        /// </summary>
        /// <returns>IPathHelper</returns>
        IPathHelper CreateQuaneroPathHelperInstance();
    }
}

namespace Quanero.Sharable.Common.Interface;

public interface IQuaneroProcessHelperFactory
{
    /// <summary>
    /// Factory for IQuaneroProcessHelper instances.
    /// </summary>
    IQuaneroProcessHelper Create();
}

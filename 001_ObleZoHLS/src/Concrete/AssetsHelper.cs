using Quanero.Sharable.Common.Interface;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// Removes the product's fonts from the system by running FontIO in its uninstaller mode,
    /// which deactivates every font the product activated. A failure to run it, or a non-zero
    /// exit code, is returned as the error.
    /// </summary>
    public class AssetsHelper : IAssetsHelper
    {
        private readonly IQuaneroProcessHelper processHelper;

        public AssetsHelper(IQuaneroProcessHelper processHelper)
        {
            this.processHelper = processHelper;
        }

        public Exception UninstallAllObleZo(string fontIoPath)
        {
            try
            {
                var (code, _, error) = processHelper.ExecProcess(fontIoPath, new List<string> { "--uninstaller" });
                return code == 0 ? null : new InvalidOperationException($"FontIO --uninstaller exited with {code}: {error}");
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
    }

    public class AssetsHelperFactory : IAssetsHelperFactory
    {
        private readonly IQuaneroProcessHelper processHelper;

        public AssetsHelperFactory(IQuaneroProcessHelper processHelper)
        {
            this.processHelper = processHelper;
        }

        public IAssetsHelper Create() => new AssetsHelper(processHelper);
    }
}

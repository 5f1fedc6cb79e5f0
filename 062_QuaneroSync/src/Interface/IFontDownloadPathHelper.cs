/*
 * Declares an async lookup of the download path for one asset, using the download actor and given
 * directories.
 */
using Akka.Actor;
using Quanero.Sync.Model;
using System.Threading.Tasks;

namespace Quanero.Sync.Interface
{
    public interface IFontDownloadPathHelper
    {
        Task<string> GetPathForFontDownloadAsync(ProcessingAssetDetail processingAssetDetail,
            IActorRef downloadActorRef,
            string appDataPath,
            string fontDirectoryName);
    }
}

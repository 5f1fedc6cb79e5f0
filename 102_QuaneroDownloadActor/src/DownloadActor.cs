using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Download.Actor.Messages.Request;
using Quanero.Download.Actor.Messages.Response;
using Quanero.Download.Enums;
using Quanero.Download.Interface;
using Quanero.RestClient.Actor.Message;
using Quanero.Sharable.Common.DataModal.Configurations.Download;
using Quanero.Sharable.Common.Interface;
using Quanero.Shareable.Contracts.Interfaces;
using System.IO.Abstractions;

namespace Quanero.Download.Actor
{
    /// <summary>
    /// Handles one download or file-name request per message and always answers the sender, with an
    /// empty file name when the lookup fails.
    /// </summary>
    public class DownloadActor: ReceiveActor
    {
        private readonly ILoggingAdapter logger                              = Context.GetLogger();
        private readonly IAssetDownload assetDownloadService;
        private readonly IFileSystem    fileSystem;
        private readonly IContentDispositionParser contentDispositionParser;
        private readonly IActorRef RestApiActor;

        /// <summary>
        /// Actor used for downloading a single file.
        /// </summary>
        /// <param name="assetDownloadService">Service for downloading a single file.</param>
        /// <param name="fileSystem">For file IO.</param>
        /// <param name="contentDispositionParser">Parses the Content-Disposition header for determining the filename of a possibly dynamic download.</param>
        public DownloadActor(IAssetDownload assetDownloadService, IFileSystem fileSystem, IContentDispositionParser contentDispositionParser, IActorRef? restApiActor)
        {
            this.assetDownloadService       = assetDownloadService;
            this.fileSystem                 = fileSystem;
            this.contentDispositionParser   = contentDispositionParser;
            RestApiActor                    = restApiActor;

            ReceiveAsync<RequestAssetDownload>(HandleDownloadMessage);
            ReceiveAsync<RequestFileName>(HandleFileNameMessage);
        }

        private async Task HandleDownloadMessage(RequestAssetDownload message)
        {
            logger.Info($"Download file to path {message.DownloadPath}.");

            // Without a caller token, a fresh source's token is used, so the download cannot be
            // cancelled from outside.
            var token = message.CancellationToken ?? new CancellationTokenSource().Token;

            DownloadStatus downloadStatus = await assetDownloadService.Download(message.DownloadUrl, message.DownloadPath, message.ExpectedCheckSum, message.DownloadConfigOptions, token);
            // Any status other than the default counts as a failed or cancelled download, so the
            // partial or unverified file is removed.
            if (downloadStatus != default(DownloadStatus))
            {
                // Deletion errors are logged and swallowed, so the status reply below is still
                // sent.
                TryDeleteFile(message.DownloadPath);
            }

            // Response messages should always use Sender.
            // In prod the supervisor actor will call this and in test, the test probe will;
            Sender.Tell(new ResponseAssetDownload(downloadStatus));
        }

        private async Task HandleFileNameMessage(RequestFileName message)
        {
            try
            {
                logger.Info($"Download fileName from {message.DownloadUrl}");


                // The wait on the REST actor is capped by the default downloader stream read
                // timeout; a timeout or a null actor is caught below and an empty file name is
                // returned.
                var apiResponse = await RestApiActor.Ask<ApiResponse>(new ApiHeadRequest(message.DownloadUrl), TimeSpan.FromSeconds(DownloaderConfigOptions.Create().StreamReadTimeOutInSec));

                // A missing reply or response yields null headers, which the extraction turns into
                // an exception.
                var headers = apiResponse?.Response?.Headers;

                var fileName    = TryExtractFileNameFromHeader(headers);

                logger.Info($"fileName " + fileName);

                // Response messages should always use Sender.
                // In prod the supervisor actor will call this and in test, the test probe will;
                Sender.Tell(new ResponseFileName(fileName));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while HandleFileNameMessage");
                // Failure is reported as an empty file name rather than as an exception, so
                // callers must treat empty as "unknown".
                this.Sender.Tell(new ResponseFileName(string.Empty));
            }


        }

        private void TryDeleteFile(string filePath)
        {
            try
            {
                // Checking existence first keeps a missing file from being treated as an error.
                if (!fileSystem.File.Exists(filePath))
                    return;

                fileSystem.File.Delete(filePath);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while deleting file after download");
            }
        }
        /// <summary>
        /// Try to extract a file name from the content-disposition header.
        /// </summary>
        /// <param name="headers">Headers to extract content-disposition from.</param>
        /// <returns>The file name, if there is one in the header.</returns>
        /// <exception cref="InvalidOperationException">Will throw if there are no headers, the content-disposition header can't be found or there is a unexpected error in parsing.</exception>
        private string TryExtractFileNameFromHeader(System.Net.Http.Headers.HttpContentHeaders headers)
        {
            if (headers == null)
            {
                throw new InvalidOperationException("No headers in the response");
            }

            //extract the filename from the Content-Disposition header.
            var contentDisposition  = contentDispositionParser.GetContentDispositionHeader(headers);
            // A blank header is treated the same as a missing or repeated one.
            if (string.IsNullOrWhiteSpace(contentDisposition))
            {
                throw new InvalidOperationException("There is not exactly one Content-Disposition header.");
            }

            var fileName            = contentDispositionParser.ExtractFileName(contentDisposition);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new InvalidOperationException("Failed to parse the Content-Disposition header " + contentDisposition);
            }

            return fileName;
        }

        public static Props GetProps(ActorSystem actorSystem, IActorRef? restApiActor)
        {

            // The REST actor reference is passed as an extra constructor argument, and the other
            // services are resolved from the container.
            return DependencyResolver.For(actorSystem).Props<DownloadActor>(restApiActor);
        }
    }
}

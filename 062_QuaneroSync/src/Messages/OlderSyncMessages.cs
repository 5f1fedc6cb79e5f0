using System.Threading;
using Quanero.Sharable.Common.DataModal.Sync;

// Messages the older sync chain (the older service 001) passes between its own actors:
// SyncSupervisorActor, FontInstallSupervisor/FontInstallActor, DeltaSyncSupervisor/SyncWorkerActor,
// OsToDbConsistencyManager, FontConflictResolutionManager, FileIOActor and
// ClientActivationAndDeactivationActor.

namespace Quanero.Sync
{
    /// <summary>
    /// Asks the install supervisor for an install pass.
    /// </summary>
    public class StartFontInstallation
    {
    }

    /// <summary>
    /// Tells the install worker to run one pass.
    /// </summary>
    public class StartFontInstallationMessage
    {
        public StartFontInstallationMessage(CancellationToken token)
        {
            Token = token;
        }

        public CancellationToken Token { get; }
    }

    /// <summary>
    /// The install worker finished a pass: how many fonts it handled and how long it took (seconds).
    /// </summary>
    public class ResponseInstallFinish
    {
        public ResponseInstallFinish(CancellationToken token, int processedFontsCount, double duration)
        {
            Token = token;
            ProcessedFontsCount = processedFontsCount;
            Duration = duration;
        }

        public CancellationToken Token { get; }
        public int ProcessedFontsCount { get; }
        public double Duration { get; }
    }

    /// <summary>
    /// An install pass has started (sent by the install supervisor to the sync supervisor).
    /// </summary>
    public class ResponseFontInstallationStart
    {
    }

    /// <summary>
    /// An install pass has ended (sent by the install supervisor to the sync supervisor).
    /// </summary>
    public class ResponseFontInstallationFinish
    {
        public ResponseFontInstallationFinish(int processedFontsCount)
        {
            ProcessedFontsCount = processedFontsCount;
        }

        public int ProcessedFontsCount { get; }
    }

    public class InitDeltaSyncSupervisor
    {
    }

    /// <summary>
    /// Asks the delta sync supervisor for a delta sync with the server.
    /// </summary>
    public class StartDelta
    {
    }

    /// <summary>
    /// Tells the sync worker to fetch the user's full font list from the server.
    /// </summary>
    public class StartFullSyncFromServerRequest
    {
        public StartFullSyncFromServerRequest(CancellationToken token)
        {
            Token = token;
        }

        public CancellationToken Token { get; }
    }

    public class InitDeltaSyncOsToDbSupervisor
    {
    }

    /// <summary>
    /// Starts a check of the stored font records against the fonts on the OS.
    /// </summary>
    public class StartSyncFromOsToDb
    {
        /// <summary>
        /// Key of this request in the consistency manager's queue.
        /// </summary>
        public const string Id = nameof(StartSyncFromOsToDb);

        public StartSyncFromOsToDb(CancellationToken token = default)
        {
            Token = token;
        }

        public CancellationToken Token { get; }
    }

    /// <summary>
    /// Installed-fonts info to check against the asset records.
    /// </summary>
    public class SyncAssetsDetailWithInstalledFontsInfo
    {
    }

    public class InitConflictResolutionManager
    {
    }

    /// <summary>
    /// Starts a check for activated fonts that conflict (same PostScript name).
    /// </summary>
    public class StartConflictCheck
    {
        public StartConflictCheck(CancellationToken token)
        {
            Token = token;
        }

        public CancellationToken Token { get; }
    }

    /// <summary>
    /// A conflict check ended; ConflictsResolved is how many conflicts it resolved.
    /// </summary>
    public class ConflictResolutionFinished
    {
        public ConflictResolutionFinished(bool success, int conflictsResolved)
        {
            Success = success;
            ConflictsResolved = conflictsResolved;
        }

        public bool Success { get; }
        public int ConflictsResolved { get; }
    }

    public class RequestDeleteFiles
    {
        public RequestDeleteFiles(IList<string> filesToBeDeleted)
        {
            FilesToBeDeleted = filesToBeDeleted;
        }

        public IList<string> FilesToBeDeleted { get; }
    }

    /// <summary>
    /// The paths that were deleted.
    /// </summary>
    public class ResponseDeleteFiles
    {
        public ResponseDeleteFiles(IList<string> deletedFiles)
        {
            DeletedFiles = deletedFiles;
        }

        public IList<string> DeletedFiles { get; }
    }

    /// <summary>
    /// Asks the activation actor for up to TotalRecord queued client requests.
    /// </summary>
    public class FontOperationRequestReceivedFromClient
    {
        public FontOperationRequestReceivedFromClient(int totalRecord)
        {
            TotalRecord = totalRecord;
        }

        public int TotalRecord { get; }
    }

    /// <summary>
    /// The queued client requests handed out, oldest first.
    /// </summary>
    public class FontOperationResponsetReceivedFromClient
    {
        public FontOperationResponsetReceivedFromClient(IList<FontDataForProcessingForActivationAndDeactivation> fontProcessingList)
        {
            FontProcessingList = fontProcessingList;
        }

        public IList<FontDataForProcessingForActivationAndDeactivation> FontProcessingList { get; }
    }
}

/*
 * Error kinds for font storage processing, with None meaning no error.
 */
namespace Quanero.FontStorage.Contracts.Enums;

public enum FontStorageProcessingError
{
    FetchMetaDataError,
    UpdateMetaDataError,
    FontDownloadError,
    None
}

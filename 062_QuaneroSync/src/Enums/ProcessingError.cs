/*
 * Lists the failure kinds recorded on an asset during font processing; NO_ERROR is zero, so a
 * default value means no failure.
 */
namespace Quanero.Sync.Enums;

public enum ProcessingError
{
    NO_ERROR = 0,
    SIGNED_DOWNLOADURL_API_ERROR,
    DOWNLOAD_ERROR,
    ACTIVATION_ERROR,
    DEACTIVTION_ERROR,
    META_DATA_FAILURE,
    FONT_IO_ERROR,
    REGISTRTY_ACTIVATION_ERROR,
    REGISTRTY_DEACTIVATION_ERROR,
    COPY_ERROR,
    DELETE_ERROR,
    LOCAL_FONT_CONFLICT,
    BATCH_DUPLICATE_CONFLICT
}

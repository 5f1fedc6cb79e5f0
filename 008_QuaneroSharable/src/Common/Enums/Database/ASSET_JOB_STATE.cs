/*
 * Lists the states of an asset job; TO_BE_PROCESSED is zero and so the default.
 */
namespace Quanero.Sharable.Common.Enums.Database
{
    public enum ASSET_JOB_STATE
    {
        TO_BE_PROCESSED,
        PROCESSING,
        PROCESSED,
        IDLE,
        LOCKED,
        NONE,
        QUEUED,
        READY,
        ERROR
    }
}

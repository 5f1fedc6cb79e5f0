/*
 * Lists the deployment environments; DEVELOPMENT is zero and so the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum ENVIRONMENT
    {
        DEVELOPMENT,
        STAGING,
        PRODUCTION,
        DHAULAGIRI,
        SRE,
        MANASLU,
        BETA,
        PREPRODUCTION,
        GOKYO
    }
}

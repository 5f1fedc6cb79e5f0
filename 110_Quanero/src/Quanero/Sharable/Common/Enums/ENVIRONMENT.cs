/*
 * Lists nine environment values, which IBuildInfo exposes through its Environment property.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum ENVIRONMENT { DEVELOPMENT, STAGING, PRODUCTION, DHAULAGIRI, SRE, MANASLU, BETA, PREPRODUCTION, GOKYO }
}

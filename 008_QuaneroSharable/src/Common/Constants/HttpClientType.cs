/*
 * Names three kinds of HTTP client: a default one and two for analytics services.
 */
namespace Quanero.Sharable.Common.Constants
{
    public static class HttpClientType
    {
        public const string DEFAULT = "DEFAULT";
        public const string HEAP_ANALYTIC_CLIENT = "HEAP_ANALYTIC_CLIENT";
        public const string ADOBE_ANALYTIC_CLIENT = "ADOBE_ANALYTIC_CLIENT";
    }
}

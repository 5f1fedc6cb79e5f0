/*
 * Immutable holder of a session's Sinfo value, refresh token and auth type, each stored exactly as
 * passed with no validation.
 */
namespace Quanero.Database.Contracts.Models.FmCore
{
    public class SuitcaseServerSession
    {
        public SuitcaseServerSession(string sinfo, string refreshToken, string authType)
        {
            Sinfo = sinfo;
            RefreshToken = refreshToken;
            AuthType = authType;
        }
        public string Sinfo { get; }
        public string RefreshToken { get; }
        public string AuthType { get; }
    }
}

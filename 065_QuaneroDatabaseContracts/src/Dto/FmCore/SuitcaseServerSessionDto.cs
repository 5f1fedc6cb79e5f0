/*
 * SQLite row for the SuitcaseServerSession table. It maps to and from the domain
 * SuitcaseServerSession by copying its three string fields.
 */
using Quanero.Database.Contracts.Models.FmCore;
using SQLite;

namespace Quanero.Database.Contracts.Dto.FmCore;

[Table("SuitcaseServerSession")]
public class SuitcaseServerSessionDto
{
    /// <summary>
    /// The unique constraint on sinfo allows at most one stored session per sinfo value.
    /// </summary>
    [Column("sinfo")]
    [NotNull]
    [Unique]
    public string Sinfo { get; set; } = string.Empty;

    /// <summary>
    /// The empty-string defaults keep new instances valid under the NotNull constraints.
    /// </summary>
    [Column("refresh_token")]
    [NotNull]
    public string RefreshToken { get; set; } = string.Empty;

    [Column("auth_type")]
    [NotNull]
    public string AuthType { get; set; } = string.Empty;

    public SuitcaseServerSession ToDomain() => new(
        sinfo: Sinfo,
        refreshToken: RefreshToken,
        authType: AuthType);

    public static SuitcaseServerSessionDto FromDomain(SuitcaseServerSession session) => new()
    {
        Sinfo = session.Sinfo,
        RefreshToken = session.RefreshToken,
        AuthType = session.AuthType
    };
}

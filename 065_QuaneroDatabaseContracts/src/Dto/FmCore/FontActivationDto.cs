/*
 * SQLite row for the FontActivation table. It maps to and from the domain FontActivation by
 * copying the same four fields in both directions.
 */
using Quanero.Database.Contracts.Models.FmCore;
using SQLite;

namespace Quanero.Database.Contracts.Dto.FmCore;

[Table("FontActivation")]
public class FontActivationDto
{
    [PrimaryKey]
    [AutoIncrement]
    [NotNull]
    public int Id { get; set; }
    
    /// <summary>
    /// The unique constraint allows at most one activation row per face_id.
    /// </summary>
    [Column("face_id")]
    [NotNull]
    [Unique]
    public int FaceId { get; set; }

    /// <summary>
    /// Status is stored as text and starts as "0" on new instances, which satisfies NotNull.
    /// </summary>
    [NotNull]
    public string Status { get; set; } = "0";

    [Column("activationID")]
    [NotNull]
    public int ActivationID { get; set; }

    public FontActivation ToDomain() => new FontActivation(
        id: Id,
        faceId: FaceId,
        status: Status,
        activationId: ActivationID);

    public static FontActivationDto FromDomain(FontActivation fontActivation) => new FontActivationDto
    {
        Id = fontActivation.Id,
        FaceId = fontActivation.FaceId,
        Status = fontActivation.Status,
        ActivationID = fontActivation.ActivationID
    };
}

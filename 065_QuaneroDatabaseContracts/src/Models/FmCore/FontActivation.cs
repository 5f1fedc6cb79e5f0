/*
 * Immutable font activation row holding an id, a face id, a status text and an activation id.
 */
namespace Quanero.Database.Contracts.Models.FmCore
{
    public class FontActivation
    {
        /// <summary>
        /// Delegates with Id set to 0, so callers that have no id get that value.
        /// </summary>
        public FontActivation(int faceId, string status, int activationId) : this(0, faceId, status, activationId)
        {
        }

        public FontActivation(int id, int faceId, string status, int activationId)
        {
            Id = id;
            FaceId = faceId;
            Status = status;
            ActivationID = activationId;
        }

        public int Id { get; }
        public int FaceId { get; }
        public string Status { get; }
        public int ActivationID { get; }
    }
}

using System.CodeDom.Compiler;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient {
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class SaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail : System.IEquatable<SaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail>, ISaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail, ISaveDocumentMetadata_SaveDocumentMetadata_Errors
    {
        public SaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail(string code, string? @field, string message)
        {
            Code = code;
            Field = @field;
            Message = message;
        }

        public string Code { get; }

        public string? Field { get; }

        public string Message { get; }

        public virtual bool Equals(SaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            if (Code.Equals(other.Code) && (Field == null && other.Field == null || Field != null && Field.Equals(other.Field)) && Message.Equals(other.Message))
            {
                return true;
            }

            return false;
        }

        public override bool Equals(object? obj) => Equals(obj as SaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail);

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * Code.GetHashCode();
                if (Field != null)
                {
                    hashCode ^= 397 * Field.GetHashCode();
                }

                hashCode ^= 397 * Message.GetHashCode();
                return hashCode;
            }
        }
    }
}

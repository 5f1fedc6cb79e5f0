/*
 * Mutable work item for one font asset as it is processed, holding download, activation, retry and
 * conflict data. Only Id is read-only and everything else can change after construction. Identity
 * rests on Id alone.
 */
using Quanero.Sync.Enums;

namespace Quanero.Sync.Model
{
    public class ProcessingAssetDetail : IEquatable<ProcessingAssetDetail>
    {
        public string Id { get; }
        public string Md5 { get; set; }
        public string DownloadUrl { get; set; }
        public string? DownloadedPath { get; set; }
        public ProcessingForEnum ProcessingFor { get; set; }
        public string FontName { get; set; }
        public string FileName { get; set; }
        public string ActivationPath { get; set; }
        public int RetryCount { get; set; }
        /// <summary>
        /// A new item starts with no error and an empty message, because Error and ErrorMessage are
        /// not constructor parameters.
        /// </summary>
        public ProcessingError Error { get; set; } = ProcessingError.NO_ERROR;
        public string ErrorMessage { get; set; } = string.Empty;
        public bool IsPrivateFont { get; set; }
        public string PostScriptName { get; set; }
        public string FamilyId { get; set; }
        public string FamilyName { get; set; }
        public int Cursor { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, and conflict resolution support defaults to
        /// true.
        /// </summary>
        public IList<ConflictingFontInfo> ConflictingFonts { get; set; } = new List<ConflictingFontInfo>();
        public bool IsConflictResolutionSupported { get; set; } = true;

        /// <summary>
        /// cursor is optional and defaults to 0, while Error, ErrorMessage, ConflictingFonts and
        /// IsConflictResolutionSupported keep their initializer values.
        /// </summary>
        public ProcessingAssetDetail(string id, string md5, ProcessingForEnum processingFor, string? downloadUrl,
            string? downloadPath, string fontName, string fileName, string activationPath, int retryCount, bool isPrivateFont,
            string postScriptName, string familyId, string familyName, int cursor = 0)
        {
            Id = id;
            Md5 = md5;
            DownloadUrl = downloadUrl;
            DownloadedPath = downloadPath;
            ProcessingFor = processingFor;
            FontName = fontName;
            FileName = fileName;
            ActivationPath = activationPath;
            RetryCount = retryCount;
            IsPrivateFont = isPrivateFont;
            PostScriptName = postScriptName;
            FamilyId = familyId;
            FamilyName = familyName;
            Cursor = cursor;
        }

        /// <summary>
        /// Equals and GetHashCode both use only Id, so hash sets and dictionaries treat
        /// items with the same Id as one.
        /// </summary>
        public bool Equals(ProcessingAssetDetail other)
        {
            if (other == null)
                return false;
            return Id == other.Id;
        }

        /// <summary>
        /// Any object that is not a ProcessingAssetDetail becomes null through as and therefore
        /// compares unequal.
        /// </summary>
        public override bool Equals(object? obj)
        {
            return Equals(obj as ProcessingAssetDetail);
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, and because Id has no setter, an item's hash cannot change
            // while it is held in a set or dictionary.
            return Id?.GetHashCode() ?? 0;
        }
    }
}

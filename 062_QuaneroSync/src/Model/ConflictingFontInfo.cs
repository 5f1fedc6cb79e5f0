/*
 * Mutable description of a conflicting font that adds a source and a path to the conflict kind,
 * deactivation flag and reason. Every property has a public setter, so values given to the
 * constructor can be replaced later.
 */
namespace Quanero.Sync.Model
{
    public class ConflictingFontInfo
    {
        public string FontId { get; set; }
        public string PostScriptName { get; set; }
        public ConflictType ConflictType { get; set; }
        public string Source { get; set; }
        public string Path { get; set; }
        public bool CanDeactivate { get; set; }
        public string Reason { get; set; }

        public ConflictingFontInfo(
            string fontId,
            string postScriptName,
            ConflictType conflictType,
            string source,
            string path,
            bool canDeactivate,
            string reason)
        {
            FontId = fontId;
            PostScriptName = postScriptName;
            ConflictType = conflictType;
            Source = source;
            Path = path;
            CanDeactivate = canDeactivate;
            Reason = reason;
        }
    }

}

/*
 * Immutable record of a font conflict: the font's id and PostScript name, the kind of conflict,
 * whether deactivation is allowed, a reason, and what it conflicts with. All values are fixed at
 * construction, and unlike ConflictingFontInfo it has no source or path.
 */
namespace Quanero.Sync.Model
{
    public class ConflictInfo
    {
        public string FontId { get; }
        public string PostScriptName { get; }
        public ConflictType ConflictType { get; }
        public bool CanDeactivate { get; }
        public string Reason { get; }
        public string ConflictingWith { get; }

        public ConflictInfo(
            string fontId,
            string postScriptName,
            ConflictType conflictType,
            bool canDeactivate,
            string reason,
            string conflictingWith)
        {
            FontId = fontId;
            PostScriptName = postScriptName;
            ConflictType = conflictType;
            CanDeactivate = canDeactivate;
            Reason = reason;
            ConflictingWith = conflictingWith;
        }
    }
}

using Quanero.Sharable.Common.DataModal.FontIO;

// Data the font IO service exchanges with its clients (the JSON in FireAndForget Data). Constructor
// parameters carry the property names, so the JSON reads back into the same objects.

namespace Quanero.Sharable.Common.DataModal
{
    /// <summary>
    /// One font file to activate or deactivate; Context is the caller's JSON, handed back unchanged
    /// in the result.
    /// </summary>
    public class FontOperationAsset
    {
        public FontOperationAsset(string fontId, string fontPath, string context)
        {
            FontId = fontId;
            FontPath = fontPath;
            Context = context;
        }

        public string FontId { get; }
        public string FontPath { get; }
        public string Context { get; }
    }
}

namespace Quanero.Sharable.Common.DataModal.FontIO
{
    /// <summary>
    /// Result for one font of an activation or deactivation; Message holds the error text, empty on
    /// success.
    /// </summary>
    public class FontActivationResponseAsset
    {
        public FontActivationResponseAsset(string fontId, string fontPath, bool status, string message, SyncActionName action, string context)
        {
            FontId = fontId;
            FontPath = fontPath;
            Status = status;
            Message = message;
            Action = action;
            Context = context;
        }

        public string FontId { get; }
        public string FontPath { get; }
        public bool Status { get; }
        public string Message { get; }
        public SyncActionName Action { get; }
        public string Context { get; }
    }

    /// <summary>
    /// A font the client already knows, with the state it stored.
    /// </summary>
    public class ExistingFontsItem
    {
        public ExistingFontsItem(string fontPath, string state)
        {
            FontPath = fontPath;
            State = state;
        }

        public string FontPath { get; }
        public string State { get; }
    }

    /// <summary>
    /// Metadata of one installed font face.
    /// </summary>
    public class FetchInstalledFontsResponseItem
    {
        public FetchInstalledFontsResponseItem(string id, string fontPsName, string fontpath, string familyName, string fontName,
            string languages, string style, int styleIndex, string width, string weight, string format, string source,
            string familyId, string md5, string state)
        {
            Id = id;
            FontPsName = fontPsName;
            Fontpath = fontpath;
            FamilyName = familyName;
            FontName = fontName;
            Languages = languages;
            Style = style;
            StyleIndex = styleIndex;
            Width = width;
            Weight = weight;
            Format = format;
            Source = source;
            FamilyId = familyId;
            Md5 = md5;
            State = state;
        }

        public string Id { get; }
        public string FontPsName { get; }
        public string Fontpath { get; }
        public string FamilyName { get; }
        public string FontName { get; }
        public string Languages { get; }
        public string Style { get; }
        public int StyleIndex { get; }
        public string Width { get; }
        public string Weight { get; }
        public string Format { get; }
        public string Source { get; }
        public string FamilyId { get; }
        public string Md5 { get; }
        public string State { get; }
    }

    /// <summary>
    /// Fonts added or changed since the client's list, and the client's paths that are gone; sent in
    /// pages, NextPageAvailable telling whether another page follows.
    /// </summary>
    public class FetchInstalledFontsInfoResponse
    {
        public FetchInstalledFontsInfoResponse(IList<string> deletedFontPaths, IList<FetchInstalledFontsResponseItem> newAddedFonts, bool isEmptyFonts)
        {
            DeletedFontPaths = deletedFontPaths;
            NewAddedFonts = newAddedFonts;
            NextPageAvailable = isEmptyFonts;
        }

        public IList<string> DeletedFontPaths { get; }
        public IList<FetchInstalledFontsResponseItem> NewAddedFonts { get; }
        public bool NextPageAvailable { get; set; }
    }

    /// <summary>
    /// Status of the requested fonts, and the requested paths no status was found for.
    /// </summary>
    public class FetchFontsActivationStatusResponse
    {
        public FetchFontsActivationStatusResponse(IList<FetchInstalledFontsResponseItem> fontsStatus, IList<string> filesWithMissingStatus)
        {
            FontsStatus = fontsStatus;
            FilesWithMissingStatus = filesWithMissingStatus;
        }

        public IList<FetchInstalledFontsResponseItem> FontsStatus { get; }
        public IList<string> FilesWithMissingStatus { get; }
    }
}

using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages
{
    /// <summary>
    /// The request data received by the message handler
    /// </summary>
    public class SimilarFontsRequestData
    {
        /// <summary>
        /// The wire key is fixed as "md5s" whatever the property is called. A payload without the
        /// key leaves the empty list in place.
        /// </summary>
        [JsonPropertyName("md5s")]
        public List<string> Md5s { get; set; } = new List<string>();
    }

    /// <summary>
    /// Response from a similar-fonts ZeroMq operation
    /// </summary>
    public class SimilarFontsZeroMqResponse
    {
        /// <summary>
        /// These response classes have no JsonPropertyName attributes, so their key names follow
        /// the serializer's naming policy.
        /// </summary>
        public bool Success { get; set; }
        public string Message { get; set; } = string.Empty;
        public SimilarFontsData Data { get; set; } = new SimilarFontsData();
    }

    /// <summary>
    /// Data payload for a similar-fonts response
    /// </summary>
    public class SimilarFontsData
    {
        public List<SimilarFontsResultItem> Results { get; set; } = new List<SimilarFontsResultItem>();
    }

    /// <summary>
    /// A single result item mapping an input MD5 to its similar fonts
    /// </summary>
    public class SimilarFontsResultItem
    {
        public string InputMd5 { get; set; } = string.Empty;
        public List<SimilarFontItem> SimilarFonts { get; set; } = new List<SimilarFontItem>();
        /// <summary>
        /// This is the only nullable member. Every other string starts empty, so an unset field
        /// serializes as "" rather than null.
        /// </summary>
        public string? Error { get; set; }
    }

    /// <summary>
    /// A single similar font matched by MD5
    /// </summary>
    public class SimilarFontItem
    {
        public string Id { get; set; } = string.Empty;
        public string StyleId { get; set; } = string.Empty;
        public string Md5 { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        public string PsName { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string Format { get; set; } = string.Empty;
        public string FontName { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public string TypographyFamilyName { get; set; } = string.Empty;
        public string TypographicSubFamilyName { get; set; } = string.Empty;
        public List<string> Accesses { get; set; } = new List<string>();
    }
}

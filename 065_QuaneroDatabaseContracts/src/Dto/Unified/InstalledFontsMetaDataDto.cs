using PropertyChanged;
using System;
using System.Linq;
using Quanero.Database.Contracts.Models.Unified;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified
{
    [MapTo("InstalledFontsMetaData")]
    public partial class InstalledFontsMetaDataDto : IRealmObject
    {
        /// <summary>
        /// Realm identifies each stored font by this key. It starts as an empty string until a
        /// constructor or caller sets it.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        public string FontId { get; set; } = string.Empty;

        [DoNotNotify]
        public string FontMd5 { get; set; } = string.Empty;
        
        [DoNotNotify]
        public string ActivationId { get; set; } = string.Empty;

        [DoNotNotify]
        public string FontPath { get; set; } = string.Empty;

        [DoNotNotify]
        public string PsName { get; set; } = string.Empty;
        
        [DoNotNotify]
        public string FontName { get; set; } = string.Empty;
        
        [DoNotNotify]
        public string FamilyName { get; set; } = string.Empty;

        [DoNotNotify]
        public string FamilyId { get; set; } = string.Empty;

        [DoNotNotify]
        public string FontStyle { get; set; } = string.Empty;

        [DoNotNotify]
        public string Width { get; set; } = string.Empty;

        [DoNotNotify]
        public string Weight { get; set; } = string.Empty;

        [DoNotNotify]
        public string Format { get; set; } = string.Empty;

        [DoNotNotify]
        public int StyleIndex { get; set; }

        [DoNotNotify]
        public string Source { get; set; } = string.Empty;

        /// <summary>
        /// Only objects built with the parameterless constructor keep "User". The domain
        /// constructor always overwrites it with data.Provider.ToString().
        /// </summary>
        [DoNotNotify]
        public string Provider { get; set; } = "User";
        
        [DoNotNotify]
        public string Languages { get; set; } = string.Empty;

        [DoNotNotify]
        public bool IsCollectionFont { get; set; }

        [DoNotNotify]
        public DateTimeOffset LastUpdated { get; set; }
        
        [DoNotNotify]
        public string Copyright { get; set; } = string.Empty;
        
        [DoNotNotify]
        public string Manufacturer { get; set; } = string.Empty;
        
        [DoNotNotify]
        public string Designer { get; set; } = string.Empty;

        [DoNotNotify]
        public string Version { get; set; } = string.Empty;
        
        [DoNotNotify]
        public int GlyphCount { get; set; }

        [DoNotNotify]
        public bool IsVariable { get; set; }

        
        /// <summary>
        /// Realm uses this parameterless constructor to create objects it reads from the database,
        /// so every property starts at its initializer value.
        /// </summary>
        public InstalledFontsMetaDataDto()
        {
            
        }
        
        /// <summary>
        /// Constructor from domain object
        /// </summary>
        public InstalledFontsMetaDataDto(InstalledFontsMetaData data)
        {
            // The domain object is read with no null check, so a null data throws
            // NullReferenceException here before any field is set.
            FontId = data.FontId;
            FontMd5 = data.FontMd5;
            ActivationId = data.ActivationId;
            FontPath = data.FontPath;
            PsName = data.PsName;
            FontName = data.FontName;
            FamilyName = data.FamilyName;
            FamilyId = data.FamilyId;
            FontStyle = data.FontStyle;
            Width = data.Width;
            Weight = data.Weight;
            Format = data.Format;
            StyleIndex = data.StyleIndex;
            Source = data.Source.ToString();
            Provider = data.Provider.ToString();
            Languages = data.Languages;
            IsCollectionFont = data.IsCollectionFont;
            LastUpdated = data.LastUpdated;
            Copyright = data.Copyright;
            Manufacturer = data.Manufacturer;
            Designer = data.Designer;
            Version = data.Version;
            GlyphCount = data.GlyphCount;
            IsVariable = data.IsVariable;
        }

        /// <summary>
        /// Gives the same result as calling the domain constructor directly.
        /// </summary>
        public static InstalledFontsMetaDataDto FromDomain(InstalledFontsMetaData data)
        {
            return new InstalledFontsMetaDataDto(data);
        }
        
        /// <summary>
        /// Convert back to domain object
        /// </summary>
        public InstalledFontsMetaData ToDomain()
        {
            // Source and Provider are parsed ignoring case, so "user" matches a member named User.
            // If a string fails to parse, for example an empty string, the default value of that
            // enum is used and no exception is thrown. LastUpdated loses its offset here: 10:00 at
            // +02:00 becomes 08:00 UTC.
            return new InstalledFontsMetaData(
                FontId,
                FontMd5,
                ActivationId,
                FontPath,
                PsName,
                FontName,
                FamilyName,
                FamilyId,
                FontStyle,
                Width,
                Weight,
                Format,
                StyleIndex,
                Enum.TryParse<Enums.FontSource>(Source, true, out var src) ? src : default,
                Enum.TryParse<Enums.FontProvider>(Provider, true, out var prov) ? prov : default,
                Languages,
                IsCollectionFont,
                LastUpdated.UtcDateTime,
                Copyright,
                Manufacturer,
                Designer,
                Version,
                GlyphCount,
                IsVariable
            );
        }
    }
}

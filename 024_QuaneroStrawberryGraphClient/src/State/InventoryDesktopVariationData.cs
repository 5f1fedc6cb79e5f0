using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class InventoryDesktopVariationData
        : ITypeSystemData,
          IVariationData
    {
        public InventoryDesktopVariationData(
            string __typename,
            SyncStatusData syncStatus = default,
            string md5 = default,
            string psName = default,
            string fileName = default,
            string format = default,
            global::System.Guid? globalCustomerId = default,
            bool? isDeleted = default,
            string id = default,
            bool? isCustom = default,
            LanguageConnectionData supportedLanguages = default,
            FamilyConnectionData family = default,
            Uri signedUrl = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Id = id;
            IsCustom = isCustom;
            SupportedLanguages = supportedLanguages;
            Family = family;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public SyncStatusData SyncStatus { get; }

        public string Md5 { get; }

        public string PsName { get; }

        public string FileName { get; }

        public string Format { get; }

        public global::System.Guid? GlobalCustomerId { get; }

        public bool? IsDeleted { get; }

        public string Id { get; }

        public bool? IsCustom { get; }

        public LanguageConnectionData SupportedLanguages { get; }

        public FamilyConnectionData Family { get; }

        public Uri SignedUrl { get; }
    }
}

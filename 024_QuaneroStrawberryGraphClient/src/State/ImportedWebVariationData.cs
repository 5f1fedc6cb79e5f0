using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedWebVariationData
        : ITypeSystemData,
          IVariationData
    {
        public ImportedWebVariationData(
            string __typename,
            SyncStatusData syncStatus = default,
            string md5 = default,
            string psName = default,
            string fileName = default,
            string format = default,
            string globalCustomerId = default,
            bool? isDeleted = default,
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
            Family = family;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public SyncStatusData SyncStatus { get; }

        public string Md5 { get; }

        public string PsName { get; }

        public string FileName { get; }

        public string Format { get; }

        public string GlobalCustomerId { get; }

        public bool? IsDeleted { get; }

        public FamilyConnectionData Family { get; }

        public Uri SignedUrl { get; }
    }
}

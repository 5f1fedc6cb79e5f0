// Result data classes of the operations, one per operation result interface.
#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamilyResult : global::System.IEquatable<ActivateFamilyResult>, IActivateFamilyResult
    {
        /// <summary>
        /// Holds the single payload of this operation result and stores it exactly as passed. There
        /// is no null check, so a null passed despite the non-nullable annotation is kept, and
        /// Equals and GetHashCode below both tolerate it.
        /// </summary>
        public ActivateFamilyResult(IActivateFamily_ActivateFamily activateFamily)
        {
            ActivateFamily = activateFamily;
        }

        /// <summary>
        /// This property is get-only and set only in the constructor. The result's equality and
        /// hash therefore stay fixed after construction unless the payload object changes what its
        /// own Equals reports.
        /// </summary>
        public IActivateFamily_ActivateFamily ActivateFamily { get; }

        /// <summary>
        /// Equality rests entirely on the one payload property. The method is virtual because the
        /// class is partial and not sealed, so a derived type may widen the comparison.
        /// </summary>
        public virtual bool Equals(ActivateFamilyResult? other)
        {
            // This check must run before the payload comparison, because reading
            // other.ActivateFamily on a null other would throw.
            if (other is null)
            {
                return false;
            }

            // The same instance is always equal, so this skips the payload comparison.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // object.Equals returns true when both payloads are null and false when only one is.
            // Otherwise it calls the payload's own Equals.
            return
                object.Equals(ActivateFamily, other.ActivateFamily);
        }

        /// <summary>
        /// The type test rejects null and unrelated types, then defers to the typed overload so
        /// both Equals methods always agree.
        /// </summary>
        public override bool Equals(object? obj) => obj is ActivateFamilyResult other && Equals(other);

        public override int GetHashCode()
        {
            // Multiplying by 397 can exceed the int range. unchecked makes the product wrap
            // instead of throwing when the build turns on overflow checking.
            unchecked
            {
                int hash = 5;
                // For example, a null payload gives 5 ^ 0 = 5, and a payload hash of 1 gives 5 ^
                // 397 = 392. Equal payloads must hash alike for equal results to hash alike.
                hash ^= 397 * (ActivateFamily?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyleResult : global::System.IEquatable<ActivateStyleResult>, IActivateStyleResult
    {
        /// <summary>
        /// Same shape as ActivateFamilyResult: one payload, with equality and hash delegated to it.
        /// </summary>
        public ActivateStyleResult(IActivateStyle_ActivateStyle activateStyle)
        {
            ActivateStyle = activateStyle;
        }

        public IActivateStyle_ActivateStyle ActivateStyle { get; }

        public virtual bool Equals(ActivateStyleResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivateStyle, other.ActivateStyle);
        }

        public override bool Equals(object? obj) => obj is ActivateStyleResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (ActivateStyle?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariationResult : global::System.IEquatable<ActivateVariationResult>, IActivateVariationResult
    {
        /// <summary>
        /// One ActivateVariation payload. A null stored here compares equal only to another null
        /// and hashes to 5.
        /// </summary>
        public ActivateVariationResult(IActivateVariation_ActivateVariation activateVariation)
        {
            ActivateVariation = activateVariation;
        }

        public IActivateVariation_ActivateVariation ActivateVariation { get; }

        public virtual bool Equals(ActivateVariationResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivateVariation, other.ActivateVariation);
        }

        public override bool Equals(object? obj) => obj is ActivateVariationResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (ActivateVariation?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamiliesResult : global::System.IEquatable<DeactivateFamiliesResult>, IDeactivateFamiliesResult
    {
        /// <summary>
        /// Wraps the DeactivateFamilies payload. The hash starts at 5 and mixes in the payload hash
        /// times 397, wrapping on overflow.
        /// </summary>
        public DeactivateFamiliesResult(IDeactivateFamilies_DeactivateFamilies deactivateFamilies)
        {
            DeactivateFamilies = deactivateFamilies;
        }

        public IDeactivateFamilies_DeactivateFamilies DeactivateFamilies { get; }

        public virtual bool Equals(DeactivateFamiliesResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(DeactivateFamilies, other.DeactivateFamilies);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamiliesResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (DeactivateFamilies?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyleResult : global::System.IEquatable<DeactivateStyleResult>, IDeactivateStyleResult
    {
        /// <summary>
        /// Wraps the DeactivateStyle payload with the same equality and hash rules as the other
        /// results in this file.
        /// </summary>
        public DeactivateStyleResult(IDeactivateStyle_DeactivateStyle deactivateStyle)
        {
            DeactivateStyle = deactivateStyle;
        }

        public IDeactivateStyle_DeactivateStyle DeactivateStyle { get; }

        public virtual bool Equals(DeactivateStyleResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(DeactivateStyle, other.DeactivateStyle);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyleResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (DeactivateStyle?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariationResult : global::System.IEquatable<DeactivateVariationResult>, IDeactivateVariationResult
    {
        /// <summary>
        /// Wraps the DeactivateVariation payload. Two results are equal exactly when their payloads
        /// are equal under the payload's own Equals.
        /// </summary>
        public DeactivateVariationResult(IDeactivateVariation_DeactivateVariation deactivateVariation)
        {
            DeactivateVariation = deactivateVariation;
        }

        public IDeactivateVariation_DeactivateVariation DeactivateVariation { get; }

        public virtual bool Equals(DeactivateVariationResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(DeactivateVariation, other.DeactivateVariation);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariationResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (DeactivateVariation?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDocumentMetadataResult : global::System.IEquatable<GetDocumentMetadataResult>, IGetDocumentMetadataResult
    {
        /// <summary>
        /// Wraps the GetDocumentMetadata payload. Equality and hash depend only on that payload,
        /// never on which request produced it.
        /// </summary>
        public GetDocumentMetadataResult(IGetDocumentMetadata_GetDocumentMetadata getDocumentMetadata)
        {
            GetDocumentMetadata = getDocumentMetadata;
        }

        public IGetDocumentMetadata_GetDocumentMetadata GetDocumentMetadata { get; }

        public virtual bool Equals(GetDocumentMetadataResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetDocumentMetadata, other.GetDocumentMetadata);
        }

        public override bool Equals(object? obj) => obj is GetDocumentMetadataResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetDocumentMetadata?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrlResult : global::System.IEquatable<GetDownloadUrlResult>, IGetDownloadUrlResult
    {
        /// <summary>
        /// The payload is declared nullable, so a null here is an expected state. Two results that
        /// both hold null compare equal and both hash to 5.
        /// </summary>
        public GetDownloadUrlResult(IGetDownloadUrl_GetDownloadUrl? getDownloadUrl)
        {
            GetDownloadUrl = getDownloadUrl;
        }

        public IGetDownloadUrl_GetDownloadUrl? GetDownloadUrl { get; }

        public virtual bool Equals(GetDownloadUrlResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetDownloadUrl, other.GetDownloadUrl);
        }

        public override bool Equals(object? obj) => obj is GetDownloadUrlResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetDownloadUrl?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariationsResult : global::System.IEquatable<GetFamilyFontVariationsResult>, IGetFamilyFontVariationsResult
    {
        /// <summary>
        /// The payload type differs from the one in GetFamilyVariationAssetsResult, even though
        /// both properties are named GetFamilies.
        /// </summary>
        public GetFamilyFontVariationsResult(IGetFamilyFontVariations_GetFamilies getFamilies)
        {
            GetFamilies = getFamilies;
        }

        public IGetFamilyFontVariations_GetFamilies GetFamilies { get; }

        public virtual bool Equals(GetFamilyFontVariationsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetFamilies, other.GetFamilies);
        }

        /// <summary>
        /// An instance of another result class never matches, even one whose GetFamilies holds the
        /// same object. The type test fails before any payload is compared.
        /// </summary>
        public override bool Equals(object? obj) => obj is GetFamilyFontVariationsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetFamilies?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssetsResult : global::System.IEquatable<GetFamilyVariationAssetsResult>, IGetFamilyVariationAssetsResult
    {
        /// <summary>
        /// Wraps a GetFamilies payload of its own interface type. Equality with other results holds
        /// only within this class.
        /// </summary>
        public GetFamilyVariationAssetsResult(IGetFamilyVariationAssets_GetFamilies getFamilies)
        {
            GetFamilies = getFamilies;
        }

        public IGetFamilyVariationAssets_GetFamilies GetFamilies { get; }

        public virtual bool Equals(GetFamilyVariationAssetsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetFamilies, other.GetFamilies);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssetsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetFamilies?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrlsResult : global::System.IEquatable<GetFontBridgeDownloadUrlsResult>, IGetFontBridgeDownloadUrlsResult
    {
        /// <summary>
        /// The payload here is named GetSyncedVariations, like the one in
        /// GetSyncedVariationsResult, but it is a different interface and is not nullable.
        /// </summary>
        public GetFontBridgeDownloadUrlsResult(IGetFontBridgeDownloadUrls_GetSyncedVariations getSyncedVariations)
        {
            GetSyncedVariations = getSyncedVariations;
        }

        public IGetFontBridgeDownloadUrls_GetSyncedVariations GetSyncedVariations { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrlsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetSyncedVariations, other.GetSyncedVariations);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrlsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetSyncedVariations?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontDifferenceResult : global::System.IEquatable<GetFontDifferenceResult>, IGetFontDifferenceResult
    {
        /// <summary>
        /// The list is kept by reference as passed. Changes made to that list through another
        /// reference show up through FontDifference.
        /// </summary>
        public GetFontDifferenceResult(global::System.Collections.Generic.IReadOnlyList<IGetFontDifference_FontDifference> fontDifference)
        {
            FontDifference = fontDifference;
        }

        public global::System.Collections.Generic.IReadOnlyList<IGetFontDifference_FontDifference> FontDifference { get; }

        public virtual bool Equals(GetFontDifferenceResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // object.Equals defers to the list instance's own Equals. Two results whose lists hold
            // equal elements in different instances compare equal only if that list type compares
            // by content.
            return
                object.Equals(FontDifference, other.FontDifference);
        }

        public override bool Equals(object? obj) => obj is GetFontDifferenceResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                // The hash also comes from the list instance itself. It agrees with Equals as long
                // as the list type keeps its own Equals and GetHashCode consistent.
                hash ^= 397 * (FontDifference?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStylesResult : global::System.IEquatable<GetFontProjectAllStylesResult>, IGetFontProjectAllStylesResult
    {
        /// <summary>
        /// Wraps a GetAsset payload. GetFontProjectDetailsResult has a property of the same name
        /// but a different type, and the two classes never compare equal to each other.
        /// </summary>
        public GetFontProjectAllStylesResult(IGetFontProjectAllStyles_GetAsset getAsset)
        {
            GetAsset = getAsset;
        }

        public IGetFontProjectAllStyles_GetAsset GetAsset { get; }

        public virtual bool Equals(GetFontProjectAllStylesResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetAsset, other.GetAsset);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStylesResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetAsset?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetailsResult : global::System.IEquatable<GetFontProjectDetailsResult>, IGetFontProjectDetailsResult
    {
        /// <summary>
        /// Wraps a GetAsset payload of its own interface type. Equality and hash come from that
        /// payload alone.
        /// </summary>
        public GetFontProjectDetailsResult(IGetFontProjectDetails_GetAsset getAsset)
        {
            GetAsset = getAsset;
        }

        public IGetFontProjectDetails_GetAsset GetAsset { get; }

        public virtual bool Equals(GetFontProjectDetailsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetAsset, other.GetAsset);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetailsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetAsset?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileDataResult : global::System.IEquatable<GetProfileDataResult>, IGetProfileDataResult
    {
        /// <summary>
        /// Wraps a GetProfile payload. GetProjectManagementStatusResult has a property of the same
        /// name but a different type, so the two results never compare equal.
        /// </summary>
        public GetProfileDataResult(IGetProfileData_GetProfile getProfile)
        {
            GetProfile = getProfile;
        }

        public IGetProfileData_GetProfile GetProfile { get; }

        public virtual bool Equals(GetProfileDataResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetProfile, other.GetProfile);
        }

        public override bool Equals(object? obj) => obj is GetProfileDataResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetProfile?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectByDocumentIdResult : global::System.IEquatable<GetProjectByDocumentIdResult>, IGetProjectByDocumentIdResult
    {
        /// <summary>
        /// The payload is nullable. A result holding null is equal to any other
        /// GetProjectByDocumentIdResult holding null.
        /// </summary>
        public GetProjectByDocumentIdResult(IGetProjectByDocumentId_GetProjectByDocumentId? getProjectByDocumentId)
        {
            GetProjectByDocumentId = getProjectByDocumentId;
        }

        public IGetProjectByDocumentId_GetProjectByDocumentId? GetProjectByDocumentId { get; }

        public virtual bool Equals(GetProjectByDocumentIdResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetProjectByDocumentId, other.GetProjectByDocumentId);
        }

        public override bool Equals(object? obj) => obj is GetProjectByDocumentIdResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetProjectByDocumentId?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatusResult : global::System.IEquatable<GetProjectManagementStatusResult>, IGetProjectManagementStatusResult
    {
        /// <summary>
        /// Wraps a GetProfile payload of its own interface type. The shared property name does not
        /// make it comparable with GetProfileDataResult.
        /// </summary>
        public GetProjectManagementStatusResult(IGetProjectManagementStatus_GetProfile getProfile)
        {
            GetProfile = getProfile;
        }

        public IGetProjectManagementStatus_GetProfile GetProfile { get; }

        public virtual bool Equals(GetProjectManagementStatusResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetProfile, other.GetProfile);
        }

        public override bool Equals(object? obj) => obj is GetProjectManagementStatusResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetProfile?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFontsResult : global::System.IEquatable<GetSimilarFontsResult>, IGetSimilarFontsResult
    {
        /// <summary>
        /// The payload is nullable. A null payload hashes to the fixed value 5, so all empty
        /// results of this class share one hash.
        /// </summary>
        public GetSimilarFontsResult(IGetSimilarFonts_GetSimilarFonts? getSimilarFonts)
        {
            GetSimilarFonts = getSimilarFonts;
        }

        public IGetSimilarFonts_GetSimilarFonts? GetSimilarFonts { get; }

        public virtual bool Equals(GetSimilarFontsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetSimilarFonts, other.GetSimilarFonts);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFontsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetSimilarFonts?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursorResult : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursorResult>, IGetSyncedVariationsForThinClientWithCursorResult
    {
        /// <summary>
        /// Wraps the cursor-based payload. Equality depends only on what the payload's Equals
        /// reports, so any cursor it holds matters only if that comparison includes it.
        /// </summary>
        public GetSyncedVariationsForThinClientWithCursorResult(IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor getSyncedVariationsWithCursor)
        {
            GetSyncedVariationsWithCursor = getSyncedVariationsWithCursor;
        }

        public IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor GetSyncedVariationsWithCursor { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursorResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetSyncedVariationsWithCursor, other.GetSyncedVariationsWithCursor);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursorResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetSyncedVariationsWithCursor?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsResult : global::System.IEquatable<GetSyncedVariationsResult>, IGetSyncedVariationsResult
    {
        /// <summary>
        /// The payload is nullable, unlike the same-named property in
        /// GetFontBridgeDownloadUrlsResult. Null compares equal to null and hashes to 5.
        /// </summary>
        public GetSyncedVariationsResult(IGetSyncedVariations_GetSyncedVariations? getSyncedVariations)
        {
            GetSyncedVariations = getSyncedVariations;
        }

        public IGetSyncedVariations_GetSyncedVariations? GetSyncedVariations { get; }

        public virtual bool Equals(GetSyncedVariationsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetSyncedVariations, other.GetSyncedVariations);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetSyncedVariations?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssetsResult : global::System.IEquatable<GetUserAssetsResult>, IGetUserAssetsResult
    {
        /// <summary>
        /// The payload is nullable. Two results with null GetAssets are equal, and a null result
        /// never equals one with a payload.
        /// </summary>
        public GetUserAssetsResult(IGetUserAssets_GetAssets? getAssets)
        {
            GetAssets = getAssets;
        }

        public IGetUserAssets_GetAssets? GetAssets { get; }

        public virtual bool Equals(GetUserAssetsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetAssets, other.GetAssets);
        }

        public override bool Equals(object? obj) => obj is GetUserAssetsResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetAssets?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontListResult : global::System.IEquatable<GetUserFontListResult>, IGetUserFontListResult
    {
        /// <summary>
        /// The payload is nullable. object.Equals handles the null cases before calling the
        /// payload's own Equals.
        /// </summary>
        public GetUserFontListResult(IGetUserFontList_GetStylesOfAllFontLists? getStylesOfAllFontLists)
        {
            GetStylesOfAllFontLists = getStylesOfAllFontLists;
        }

        public IGetUserFontList_GetStylesOfAllFontLists? GetStylesOfAllFontLists { get; }

        public virtual bool Equals(GetUserFontListResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetStylesOfAllFontLists, other.GetStylesOfAllFontLists);
        }

        public override bool Equals(object? obj) => obj is GetUserFontListResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetStylesOfAllFontLists?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaDataResult : global::System.IEquatable<GetVariationsMetaDataResult>, IGetVariationsMetaDataResult
    {
        /// <summary>
        /// The payload is nullable and uses yet another GetFamilies interface type. It never
        /// matches the two other GetFamilies results.
        /// </summary>
        public GetVariationsMetaDataResult(IGetVariationsMetaData_GetFamilies? getFamilies)
        {
            GetFamilies = getFamilies;
        }

        public IGetVariationsMetaData_GetFamilies? GetFamilies { get; }

        public virtual bool Equals(GetVariationsMetaDataResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(GetFamilies, other.GetFamilies);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaDataResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (GetFamilies?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class RequestFontAccessResult : global::System.IEquatable<RequestFontAccessResult>, IRequestFontAccessResult
    {
        /// <summary>
        /// Wraps the RequestFontAccess payload. No check guards against null, and a null payload
        /// hashes to 5.
        /// </summary>
        public RequestFontAccessResult(IRequestFontAccess_RequestFontAccess requestFontAccess)
        {
            RequestFontAccess = requestFontAccess;
        }

        public IRequestFontAccess_RequestFontAccess RequestFontAccess { get; }

        public virtual bool Equals(RequestFontAccessResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(RequestFontAccess, other.RequestFontAccess);
        }

        public override bool Equals(object? obj) => obj is RequestFontAccessResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (RequestFontAccess?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SaveDocumentMetadataResult : global::System.IEquatable<SaveDocumentMetadataResult>, ISaveDocumentMetadataResult
    {
        /// <summary>
        /// Wraps the SaveDocumentMetadata payload with the same delegated equality and 5/397 hash
        /// as every other result in this file.
        /// </summary>
        public SaveDocumentMetadataResult(ISaveDocumentMetadata_SaveDocumentMetadata saveDocumentMetadata)
        {
            SaveDocumentMetadata = saveDocumentMetadata;
        }

        public ISaveDocumentMetadata_SaveDocumentMetadata SaveDocumentMetadata { get; }

        public virtual bool Equals(SaveDocumentMetadataResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(SaveDocumentMetadata, other.SaveDocumentMetadata);
        }

        public override bool Equals(object? obj) => obj is SaveDocumentMetadataResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (SaveDocumentMetadata?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }
}

/*
 * Converts GraphQL results from the generated client into the Quanero contract models: desktop
 * font variations, document metadata get and save results, and the activate and deactivate
 * responses for families and styles. A desktop variation is built in three ordered steps: first
 * the fields shared by every kind, then the metadata for its kind, then access data that is added
 * only for 3pf variations. Each mutation mapper returns an empty response when the payload is
 * null. Otherwise it pairs the mapped errors with the mapped connection. Activation status is read
 * through dynamic members, and its timestamps become ISO 8601 round-trip strings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQLClient.Mappers;

public static partial class StrawberryShakeToQuaneroMapper
{
    /// <summary>
    /// Builds an inventory variation. It adds typographic sub-family and family names, a variation
    /// identifier and a version sequence on top of the shared fields. Text fields fall back to
    /// empty strings, while GlobalCustomerId and VariationIdentifier go through ?.ToString(), so a
    /// missing value stays null rather than empty.
    /// </summary>
    private static ProjectFontVariation MapInventoryDesktopVariationCore(
        DesktopVariationHierarchyContext hierarchy,
        InventoryDesktopVariationFields fields,
        DesktopVariationAccessOptions access)
    {
        var variation = new ProjectFontVariation();
        ApplySharedDesktopVariationFields(variation, hierarchy, fields.Identity, fields.Format, fields.Status);

        variation.GlobalCustomerId = fields.Metadata.GlobalCustomerId?.ToString();
        variation.TypographicSubFamilyName = fields.Metadata.TypographicSubFamilyName ?? string.Empty;
        variation.TypographyFamilyName = fields.Metadata.TypographyFamilyName ?? string.Empty;
        variation.Channel = fields.Metadata.Channel ?? string.Empty;
        // UtcDateTime turns the offset into UTC, so 10:00 at +02:00 is stored as 08:00 UTC.
        variation.ExpiryDate = fields.Metadata.ExpiryDate?.UtcDateTime;
        variation.VariationIdentifier = fields.Metadata.VariationIdentifier?.ToString();
        variation.VersionSequence = fields.Metadata.VersionSequence;

        // Access is applied last so it only adds to what the earlier steps set.
        ApplyDesktopVariationAccess(variation, access);

        return variation;
    }

    /// <summary>
    /// Imported variations follow the same order but carry ImportScope. They leave the typographic
    /// names, variation identifier and version sequence at whatever ProjectFontVariation gives by
    /// default.
    /// </summary>
    private static ProjectFontVariation MapImportedDesktopVariationCore(
        DesktopVariationHierarchyContext hierarchy,
        ImportedDesktopVariationFields fields,
        DesktopVariationAccessOptions access)
    {
        var variation = new ProjectFontVariation();
        ApplySharedDesktopVariationFields(variation, hierarchy, fields.Identity, fields.Format, fields.Status);

        variation.GlobalCustomerId = fields.Metadata.GlobalCustomerId?.ToString();
        variation.Channel = fields.Metadata.Channel ?? string.Empty;
        variation.ExpiryDate = fields.Metadata.ExpiryDate?.UtcDateTime;
        variation.ImportScope = fields.Metadata.ImportScope?.ToString();

        ApplyDesktopVariationAccess(variation, access);

        return variation;
    }

    /// <summary>
    /// Null identity and format strings become empty, a null GlyphCount becomes 0 and null flags
    /// become false. Hierarchy values, including StyleId, are copied as they are with no
    /// defaulting.
    /// </summary>
    private static void ApplySharedDesktopVariationFields(
        ProjectFontVariation result,
        DesktopVariationHierarchyContext hierarchy,
        DesktopVariationIdentityFields identity,
        DesktopVariationFormatFields format,
        VariationStatusFields status)
    {
        result.Md5 = identity.Md5 ?? string.Empty;
        result.PsName = identity.PsName ?? string.Empty;
        result.StyleId = hierarchy.StyleId;
        result.VariationId = identity.VariationId ?? string.Empty;
        result.PimId = identity.PimId ?? string.Empty;
        result.Name = identity.Name ?? string.Empty;
        result.FontSenseId = identity.FontSenseId ?? string.Empty;

        result.Format = format.Format ?? string.Empty;
        result.Version = format.Version ?? string.Empty;
        result.GlyphCount = format.GlyphCount ?? 0;
        result.Variety = format.Variety ?? string.Empty;
        result.UpgradeNote = format.UpgradeNote ?? string.Empty;
        result.MaterialNumber = format.MaterialNumber ?? string.Empty;
        result.IsCustom = format.IsCustom ?? false;

        // ActivationState is copied without a fallback, so it can stay null.
        result.ActivationState = status.ActivationState;
        result.IsUnavailable = status.IsUnavailable ?? false;

        result.FamilyId = hierarchy.Family.FamilyId;
        result.FamilyName = hierarchy.Family.FamilyName;
        result.Foundry = hierarchy.Family.Foundry;
        result.StyleName = hierarchy.StyleName;
        result.FontWeight = hierarchy.FontWeight;
        result.FontWidth = hierarchy.FontWidth;
        result.FontStyle = hierarchy.FontStyle;
    }

    /// <summary>
    /// When Is3pf is false, Accesses and IsAccessRequested from the options are ignored, and all
    /// three properties keep their defaults.
    /// </summary>
    private static void ApplyDesktopVariationAccess(
        ProjectFontVariation result,
        DesktopVariationAccessOptions access)
    {
        if (!access.Is3pf)
        {
            return;
        }

        result.Is3pf = true;
        result.Accesses = access.Accesses;
        result.IsAccessRequested = access.IsAccessRequested;
    }

    /// <summary>
    /// Metadata and Errors are each mapped only when present, so a null from the server stays null
    /// in the response rather than becoming an empty object or list.
    /// </summary>
    public static DocumentMetadataResponse MapDocumentMetadataResponse(IGetDocumentMetadata_GetDocumentMetadata response)
    {
        DocumentMetadata? metadata = null;
        if (response.Metadata != null)
        {
            // Each font entry is copied field for field into a DocumentFontInfo record and
            // collected into a list, in the server's order.
            var fonts = response.Metadata.FontsInfo.Select(f => new DocumentFontInfo(
                PsName: f.PsName,
                FontSenseId: f.FontSenseId,
                Md5: f.Md5,
                FamilyName: f.FamilyName,
                Version: f.Version,
                Format: f.Format,
                Is3pf: f.Is3pf,
                StyleId: f.StyleId
            )).ToList();

            metadata = new DocumentMetadata(
                FileIdentifier: response.Metadata.FileIdentifier,
                FontsInfo: fonts,
                Type: response.Metadata.Type,
                Version: response.Metadata.Version,
                DocumentProjectId: response.Metadata.DocumentProjectId
            );
        }

        IReadOnlyList<DocumentMetadataError>? errors = null;
        if (response.Errors != null)
        {
            // The collection expression spreads the projected errors into a list. An empty Errors
            // list therefore gives an empty list here, not null as MapProjectFontErrors would
            // return.
            errors = [.. response.Errors.Select(e => new DocumentMetadataError(
                Code: e.Code,
                Field: e.Field,
                Message: e.Message
            ))];
        }

        return new DocumentMetadataResponse(
            Success: response.Success,
            Metadata: metadata,
            Errors: errors
        );
    }

    /// <summary>
    /// The save result carries only Success and Errors, mapped the same way as in the get result.
    /// </summary>
    public static SaveDocumentMetadataResponse MapSaveDocumentMetadataResponse(ISaveDocumentMetadata_SaveDocumentMetadata response)
    {
        IReadOnlyList<DocumentMetadataError>? errors = null;
        if (response.Errors != null)
        {
            errors = [.. response.Errors.Select(e => new DocumentMetadataError(
                Code: e.Code,
                Field: e.Field,
                Message: e.Message
            ))];
        }

        return new SaveDocumentMetadataResponse(
            Success: response.Success,
            Errors: errors
        );
    }

    /// <summary>
    /// Family responses have no Success flag, unlike the style responses below, so only errors and
    /// families are passed on.
    /// </summary>
    public static ProjectFontFamilyResponse MapActivateFamilyResponse(IActivateFamily_ActivateFamily? data)
    {
        if (data == null)
        {
            return new ProjectFontFamilyResponse();
        }

        return CreateProjectFontFamilyResponse(
            MapProjectFontErrors(data.Errors),
            MapActivateFamilyConnection(data.Families));
    }

    public static ProjectFontFamilyResponse MapDeactivateFamiliesResponse(IDeactivateFamilies_DeactivateFamilies? data)
    {
        if (data == null)
        {
            return new ProjectFontFamilyResponse();
        }

        return CreateProjectFontFamilyResponse(
            MapProjectFontErrors(data.Errors),
            MapDeactivateFamiliesConnection(data.Families));
    }

    /// <summary>
    /// Style responses pass data.Success through as it is.
    /// </summary>
    public static ProjectFontStyleResponse MapActivateStyleResponse(IActivateStyle_ActivateStyle? data)
    {
        if (data == null)
        {
            return new ProjectFontStyleResponse();
        }

        return CreateProjectFontStyleResponse(
            data.Success,
            MapProjectFontErrors(data.Errors),
            MapActivateStyleConnection(data.Styles));
    }

    public static ProjectFontStyleResponse MapDeactivateStyleResponse(IDeactivateStyle_DeactivateStyle? data)
    {
        if (data == null)
        {
            return new ProjectFontStyleResponse();
        }

        return CreateProjectFontStyleResponse(
            data.Success,
            MapProjectFontErrors(data.Errors),
            MapDeactivateStyleConnection(data.Styles));
    }

    private static ProjectFontStyleResponse CreateProjectFontStyleResponse(
        bool success,
        IList<ProjectFontError>? errors,
        ProjectFontStyleConnection? styles)
    {
        return new ProjectFontStyleResponse
        {
            Success = success,
            Errors = errors,
            Styles = styles
        };
    }

    /// <summary>
    /// Both null and empty input give null, so callers cannot tell "no errors reported" from
    /// "errors omitted". For example, zero errors gives null, and two errors give a list of two
    /// mapped in their original order.
    /// </summary>
    private static IList<ProjectFontError>? MapProjectFontErrors<TError>(IReadOnlyList<TError>? errors)
        where TError : class
    {
        if (errors == null || errors.Count == 0)
        {
            return null;
        }

        var results = new List<ProjectFontError>();
        results.AddRange(errors.Select(MapProjectFontError));
        return results;
    }

    private static ProjectFontFamilyResponse CreateProjectFontFamilyResponse(
        IList<ProjectFontError>? errors,
        ProjectFontFamilyConnection? families)
    {
        return new ProjectFontFamilyResponse
        {
            Errors = errors,
            Families = families
        };
    }

    /// <summary>
    /// Taking dynamic lets any status type with ActivationState, ActivatedOn and DeactivatedOn
    /// members be passed in. The members are bound at run time, so a missing member or mismatched
    /// type fails with a runtime binder exception instead of at compile time.
    /// </summary>
    private static ProjectFontActivatedStatus? MapFamilyActivatedStatus(dynamic? activatedStatus)
    {
        if (activatedStatus == null)
        {
            return null;
        }

        return CreateFamilyActivatedStatus(
            activatedStatus.ActivationState,
            activatedStatus.ActivatedOn,
            activatedStatus.DeactivatedOn);
    }

    private static ProjectFontFamilyNode CreateInventoryFamilyNode(
        string? id,
        dynamic? activatedStatus,
        ProjectFontStyleConnection? styles)
    {
        // The raw activatedStatus is converted here, so callers pass the generated object
        // directly.
        return new ProjectFontFamilyNode
        {
            Id = id,
            ActivatedStatus = MapFamilyActivatedStatus(activatedStatus),
            Styles = styles
        };
    }

    /// <summary>
    /// activatedStatus is optional; leaving it out gives a node whose ActivatedStatus is null.
    /// </summary>
    private static ProjectFontStyleNode CreateInventoryStyleNode(
        string? id,
        ProjectFontVariationConnection? variations,
        dynamic? activatedStatus = null)
    {
        return new ProjectFontStyleNode
        {
            Id = id,
            ActivatedStatus = MapFamilyActivatedStatus(activatedStatus),
            Variations = variations
        };
    }

    private static string? FormatDateTimeOffset(DateTimeOffset? value)
    {
        // The "o" format keeps the offset and seven fractional digits, so 09:30 at +01:00 renders
        // ending in "T09:30:00.0000000+01:00". A null input returns null.
        return value?.ToString("o");
    }

    /// <summary>
    /// Family and style nodes both use this through MapFamilyActivatedStatus.
    /// </summary>
    private static ProjectFontActivatedStatus CreateFamilyActivatedStatus(
        string? activationState,
        DateTimeOffset? activatedOn,
        DateTimeOffset? deactivatedOn)
    {
        return new ProjectFontActivatedStatus
        {
            ActivationState = activationState,
            ActivatedOn = FormatDateTimeOffset(activatedOn),
            DeactivatedOn = FormatDateTimeOffset(deactivatedOn)
        };
    }
}

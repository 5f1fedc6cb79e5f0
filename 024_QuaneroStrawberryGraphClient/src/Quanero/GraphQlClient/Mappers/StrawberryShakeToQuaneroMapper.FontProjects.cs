/*
 * Converts generated GraphQL result objects for font access requests, project-document links and
 * font projects into the client's contract models. Each public mapper takes one result object and
 * returns a model; missing or unexpected input yields null, except for the access-request mapper,
 * which returns an empty response. Both all-styles mappers share one flattening path. It walks the
 * project's families, builds a context per family with CreateFamilyContext, and hands each style
 * to AppendStyleVariations along with one shared list. A flag passed with each style marks
 * imported styles. The appended variations follow the order of families, then styles, as the
 * server returned them.
 */
using System.Collections.Generic;
using System.Linq;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQLClient.Mappers;

/// <summary>
/// Maps Strawberry Shake response types to Quanero.GraphQLClient domain models.
/// This ensures the service layer returns actual business models instead of Strawberry Shake GraphQL response interfaces.
/// </summary>
public static partial class StrawberryShakeToQuaneroMapper
{
	public static FontAccessRequestResponse MapRequestFontAccessResponse(IRequestFontAccess_RequestFontAccess data)
	{
		// A null input gives a default response object instead of null, so callers of this mapper
		// never receive null.
		if (data is null)
		{
			return new FontAccessRequestResponse();
		}

		var response = new FontAccessRequestResponse
		{
			Success = data.Success,
			SuccessCount = data.SuccessCount,
			FailureCount = data.FailureCount,
		};

		// Results and Errors are only assigned when the server sent at least one item; an empty or
		// null collection leaves the property at the model's default.
		if (data.Results is not null && data.Results.Count > 0)
		{
			response.Results = data.Results.Select(r => new FontAccessRequestResult
			{
				StyleId = r.StyleId,
				Success = r.Success,
				Error = r.Error,
				Status = r.Status,
			}).ToList();
		}

		if (data.Errors is not null && data.Errors.Count > 0)
		{
			response.Errors = data.Errors.Select(e => new FontAccessRequestError
			{
				Code = e.Code,
				Field = e.Field,
				Message = e.Message,
			}).ToList();
		}

		return response;
	}

	public static ProjectDocumentLinkResponse? MapProjectDocumentLinkResponse(IGetProjectByDocumentId_GetProjectByDocumentId? data)
	{
		if (data is null)
		{
			return null;
		}

		// A missing Project leaves ProjectInfo null rather than creating an empty one.
		return new ProjectDocumentLinkResponse
		{
			Id = data.Id,
			DocumentId = data.DocumentId,
			DocumentName = data.DocumentName,
			Project = data.Project != null
				? new ProjectInfo
				{
					Id = data.Project.Id,
					Name = data.Project.Name,
				}
				: null,
		};
	}

	public static FontProjectDetailsResponse? MapFontProjectDetailsResponse(IGetFontProjectDetails_GetAsset? data)
	{
		// The type pattern also fails for null, so both null and any non-project asset return
		// null.
		if (data is not IGetFontProjectDetails_GetAsset_FontProject fontProject)
		{
			return null;
		}

		// Nested values are converted to strings: the creator's Id, the status, and the three
		// timestamps, which use the round-trip "o" format. Any missing piece stays null.
		return new FontProjectDetailsResponse
		{
			Id = fontProject.Id,
			Name = fontProject.Name,
			AccessIds = fontProject.AccessIds?.ToArray(),
			CreatedByProfileId = fontProject.CreatedBy?.Id.ToString(),
			Settings = fontProject.Settings != null
				? new FontProjectSettingsResponse
				{
					AllowFontAdditionsByCollaborators = fontProject.Settings.AllowFontAdditionsByCollaborators,
					AllowFontDownloadsByCollaborators = fontProject.Settings.AllowFontDownloadsByCollaborators,
					AllowFontImportsByCollaborators = fontProject.Settings.AllowFontImportsByCollaborators,
					EnableProjectLevelImportedFonts = fontProject.Settings.EnableProjectLevelImportedFonts,
					AutoActivateFontsForMembers = fontProject.Settings.AutoActivateFontsForMembers,
					Status = fontProject.Settings.Status?.ToString(),
					ExpiryDate = fontProject.Settings.ExpiryDate?.ToString("o"),
					PublishedAt = fontProject.Settings.PublishedAt?.ToString("o"),
					ArchivedAt = fontProject.Settings.ArchivedAt?.ToString("o"),
				}
				: null,
		};
	}


	public static FontProjectAllStylesResponse? MapFontProjectAllStylesResponse(
		IGetFontProjectAllStyles_GetAsset? data)
	{
		if (data is not IGetFontProjectAllStyles_GetAsset_FontProject fontProject)
		{
			return null;
		}

		var response = new FontProjectAllStylesResponse
		{
			Id = fontProject.Id,
			Name = fontProject.Name,
			Variations = ExtractFontProjectAllStylesVariations(fontProject),
		};

		return response;
	}

	/// <summary>
	/// Builds the same shape as the single-response mapper, plus HasNextPage, which falls back to
	/// false when Families or PageInfo is absent.
	/// </summary>
	public static FontProjectAllStylesPageResponse? MapFontProjectAllStylesPageResponse(
		IGetFontProjectAllStyles_GetAsset? data)
	{
		if (data is not IGetFontProjectAllStyles_GetAsset_FontProject fontProject)
		{
			return null;
		}

		var response = new FontProjectAllStylesPageResponse
		{
			Id = fontProject.Id,
			Name = fontProject.Name,
			Variations = ExtractFontProjectAllStylesVariations(fontProject),
			HasNextPage = fontProject.Families?.PageInfo?.HasNextPage ?? false,
		};

		return response;
	}

	private static List<ProjectFontVariation> ExtractFontProjectAllStylesVariations(
		IGetFontProjectAllStyles_GetAsset_FontProject fontProject)
	{
		var variations = new List<ProjectFontVariation>();

		// A project without family nodes yields an empty list, never null, so both callers can
		// assign it directly.
		if (fontProject.Families?.Nodes is null)
		{
			return variations;
		}

		foreach (var family in fontProject.Families.Nodes)
		{
			// Family nodes of any other runtime type are skipped without error.
			if (family is IGetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily inventoryFamily)
			{
				AddInventoryFamilyVariations(inventoryFamily, variations);
			}
			else if (family is IGetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily importedFamily)
			{
				AddImportedFamilyVariations(importedFamily, variations);
			}
		}

		return variations;
	}

	private static void AddInventoryFamilyVariations(
		IGetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily inventoryFamily,
		List<ProjectFontVariation> variations)
	{
		if (inventoryFamily.Styles?.Nodes is null)
		{
			return;
		}

		// The context is built once per family and reused for every style; the foundry name may be
		// null.
		var context = CreateFamilyContext(inventoryFamily.Id, inventoryFamily.Name, inventoryFamily.Foundry?.Name);

		foreach (var style in inventoryFamily.Styles.Nodes)
		{
			// An inventory family can hold both inventory and imported styles, each with its own
			// interface. The last argument is true only for imported styles. Styles whose
			// variation nodes are null are skipped.
			if (style is IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1 inventoryStyle
				&& inventoryStyle.Variations?.Nodes is not null)
			{
				AppendStyleVariations(inventoryStyle, context, variations, false);
			}
			else if (style is IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1 importedStyle
				&& importedStyle.Variations?.Nodes is not null)
			{
				AppendStyleVariations(importedStyle, context, variations, true);
			}
		}
	}

	private static void AddImportedFamilyVariations(
		IGetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily importedFamily,
		List<ProjectFontVariation> variations)
	{
		if (importedFamily.Styles?.Nodes is null)
		{
			return;
		}

		var context = CreateFamilyContext(importedFamily.Id, importedFamily.Name, importedFamily.Foundry?.Name);

		foreach (var style in importedFamily.Styles.Nodes)
		{
			// The same split as for inventory families, but using the imported-family style
			// interfaces, with the imported case checked first.
			if (style is IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle importedStyle
				&& importedStyle.Variations?.Nodes is not null)
			{
				AppendStyleVariations(importedStyle, context, variations, true);
			}
			else if (style is IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle inventoryStyle
				&& inventoryStyle.Variations?.Nodes is not null)
			{
				AppendStyleVariations(inventoryStyle, context, variations, false);
			}
		}
	}
}

/*
 * Chooses how a font record's activation context is updated and builds the resulting dictionary.
 * ResolveStrategy derives the mode from the record's error, status and states; Apply then acts on
 * that mode.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public static class ActivationContextStrategyHelper
{
	public static ActivationContextUpdateMode ResolveStrategy(ProcessingFontRecord record)
	{
		var context = record.ActivationRecord?.ActivationContext;

		// An absent or empty context yields the enum's default, before any error or status check.
		if (context is not { Count: > 0}) return default;

		// A failed request, or an unknown error with unchanged state, forces Clear.
		if (record.Error == FontActivationRequestErrorCode.SetStateFunctionMissing
		    || record.Status != RequestStatus.Succeed) return ActivationContextUpdateMode.Clear;
		
		if (record.Error == FontActivationRequestErrorCode.Unknown
		    && record.InitialActivationState == record.FontActivationState) return ActivationContextUpdateMode.Clear;
		
		// Otherwise the record's source decides.
		return record.RawSource.ActivationContextUpdateMode;
	}

	/// <summary>
	/// Merge compares keys ignoring case; Clear builds from existing, any other mode from incoming.
	/// </summary>
	public static Dictionary<string, string> Apply(
		ActivationContextUpdateMode mode,
		IDictionary<string, string> existing,
		IDictionary<string, string> incoming) => mode switch
	{
		ActivationContextUpdateMode.Merge => existing.Merge(incoming, StringComparison.OrdinalIgnoreCase),
		ActivationContextUpdateMode.Clear => ActivationContextHelper.Create(existing),
		_                                 => ActivationContextHelper.Create(incoming)
	};
}

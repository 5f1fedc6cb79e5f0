/*
 * Turns a GetFontDifferenceResultInfo into a GetFontDifferenceResult by walking its
 * font-difference pairs and, inside each pair, its change items. Create checks the info type and
 * hands the list to a list mapper, which calls a per-item mapper for each element in order; the
 * pair mapper in turn maps its Changes list the same way. The factory holds no state, and the
 * snapshot argument is never read. A missing required field throws ArgumentNullException and an
 * unexpected __typename throws NotSupportedException, so one bad item stops the whole result from
 * being built.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontDifferenceResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.GetFontDifferenceResult>
    {
        public GetFontDifferenceResultFactory()
        {
        }

        /// <summary>
        /// Reports the interface IGetFontDifferenceResult, not the concrete class that Create
        /// returns.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult);

        public global::Quanero.Strawberry.GraphClient.GetFontDifferenceResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // Any other info type, and a null dataInfo, fails this pattern match and reaches the
            // ArgumentException below.
            if (dataInfo is GetFontDifferenceResultInfo resultInfo)
            {
                return new global::Quanero.Strawberry.GraphClient.GetFontDifferenceResult(MapNonNullableIGetFontDifference_FontDifferenceNonNullableArray(resultInfo.FontDifference));
            }

            throw new ArgumentException("GetFontDifferenceResultInfo expected.");
        }

        /// <summary>
        /// Keeps the input order and builds a new list; an empty input gives an empty result list,
        /// while a null list throws.
        /// </summary>
        private IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference> MapNonNullableIGetFontDifference_FontDifferenceNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.FontDifferencePairData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }

            var mappedList = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference>();

            foreach (var data in list)
            {
                mappedList.Add(MapNonNullableIGetFontDifference_FontDifference(data));
            }

            return mappedList;
        }

        private global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference MapNonNullableIGetFontDifference_FontDifference(global::Quanero.Strawberry.GraphClient.State.FontDifferencePairData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference? returnValue = null;
            // Ordinal comparison is exact and case-sensitive, so "fontDifferencePair" would not
            // match and would go to the NotSupportedException branch.
            if (data.__typename.Equals("FontDifferencePair", global::System.StringComparison.Ordinal))
            {
                // FromMd5, ToMd5 and Changes must be non-null or construction throws; Severity is
                // passed through unchecked.
                returnValue = new global::Quanero.Strawberry.GraphClient.GetFontDifference_FontDifference_FontDifferencePair(
                    data.Severity,
                    data.FromMd5 ?? throw new global::System.ArgumentNullException(),
                    data.ToMd5 ?? throw new global::System.ArgumentNullException(),
                    MapNonNullableIGetFontDifference_FontDifference_ChangesNonNullableArray(data.Changes ?? throw new global::System.ArgumentNullException()));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        /// <summary>
        /// Works like the pair-list mapper: order is preserved, a null list throws, and an empty
        /// list yields an empty list.
        /// </summary>
        private IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference_Changes> MapNonNullableIGetFontDifference_FontDifference_ChangesNonNullableArray(IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.FontDifferenceChangeItemData> list)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }

            var mappedList = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference_Changes>();

            foreach (var data in list)
            {
                mappedList.Add(MapNonNullableIGetFontDifference_FontDifference_Changes(data));
            }

            return mappedList;
        }

        private global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference_Changes MapNonNullableIGetFontDifference_FontDifference_Changes(global::Quanero.Strawberry.GraphClient.State.FontDifferenceChangeItemData data)
        {
            global::Quanero.Strawberry.GraphClient.IGetFontDifference_FontDifference_Changes? returnValue = null;
            // Only the exact "FontDifferenceChangeItem" type name is accepted; any other name
            // throws NotSupportedException.
            if (data.__typename.Equals("FontDifferenceChangeItem", global::System.StringComparison.Ordinal))
            {
                // ChangeType and Category are required and throw when null, while Field is passed
                // through and may be null.
                returnValue = new global::Quanero.Strawberry.GraphClient.GetFontDifference_FontDifference_Changes_FontDifferenceChangeItem(
                    data.ChangeType ?? throw new global::System.ArgumentNullException(),
                    data.Category ?? throw new global::System.ArgumentNullException(),
                    data.Field);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }
        /// <summary>
        /// The non-generic interface member forwards to the typed Create, so callers on either path
        /// get the same type check and mapping.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}

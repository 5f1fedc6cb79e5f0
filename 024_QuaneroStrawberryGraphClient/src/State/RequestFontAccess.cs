/*
 * Turns the response of the RequestFontAccess operation into its typed result. Create unwraps a
 * RequestFontAccessResultInfo, maps the ManageAccessRequestsResponse data, and then maps its error
 * list and its per-style result list, checking each object's exact __typename. Counts, success
 * flags and style ids throw ArgumentNullException when null, while the two lists and the Error and
 * Status fields may be null. The result info holds only that response and reports no entity ids
 * and version 0.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Holds no state: each mapper reads only its argument, so one instance can be reused across
    /// calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class RequestFontAccessResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.RequestFontAccessResult>
    {
        public RequestFontAccessResultFactory()
        {
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Quanero.Strawberry.GraphClient.RequestFontAccessResult"/>.
        /// </summary>
        /// <param name="dataInfo">
        /// The result data info.
        /// </param>
        /// <param name="snapshot">
        /// The entity store snapshot
        /// </param>
        /// <exception cref="global::System.ArgumentException">
        /// The specified <paramref name="dataInfo"/> is invalid.
        /// </exception>
        /// <returns>
        /// Returns an instance of <see cref="global::Quanero.Strawberry.GraphClient.RequestFontAccessResult"/> with the
        /// data from the specified <paramref name="dataInfo"/>.
        /// </returns>
        public global::Quanero.Strawberry.GraphClient.RequestFontAccessResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // The top-level mapper here has no null branch, unlike the deactivate factories. A
            // null RequestFontAccess payload therefore throws NullReferenceException when its
            // __typename is read, instead of producing a null field.
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.RequestFontAccessResultInfo typedDataInfo)
            {
                return new global::Quanero.Strawberry.GraphClient.RequestFontAccessResult(
                    MapNonNullableIRequestFontAccess_RequestFontAccess(typedDataInfo.RequestFontAccess)
                );
            }
            else
            {
                throw new global::System.ArgumentException("RequestFontAccessResultInfo expected.");
            }
        }

        private global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess MapNonNullableIRequestFontAccess_RequestFontAccess(global::Quanero.Strawberry.GraphClient.State.ManageAccessRequestsResponseData data)
        {
            // The typename is read once into a local. With ordinal comparison,
            // "ManageAccessRequestsResponse" matches, and any other spelling or casing throws
            // NotSupportedException.
            var dataTypeName = data.__typename;

            global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess result = null;

            if (dataTypeName.Equals("ManageAccessRequestsResponse", global::System.StringComparison.Ordinal))
            {
                // FailureCount, Success and SuccessCount must all be present, and Errors and
                // Results may be null. The counts are copied as given and are not compared with
                // the length of Results.
                result = new global::Quanero.Strawberry.GraphClient.RequestFontAccess_RequestFontAccess_ManageAccessRequestsResponse(
                    errors: MapIRequestFontAccess_RequestFontAccess_ErrorsNonNullableArray(data.Errors),
                    failureCount: data.FailureCount ?? throw new global::System.ArgumentNullException(),
                    results: MapIRequestFontAccess_RequestFontAccess_ResultsNonNullableArray(data.Results),
                    success: data.Success ?? throw new global::System.ArgumentNullException(),
                    successCount: data.SuccessCount ?? throw new global::System.ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// A null list gives null. Otherwise every element maps in order into a new list, and an
        /// empty input gives an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Errors> MapIRequestFontAccess_RequestFontAccess_ErrorsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Errors>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIRequestFontAccess_RequestFontAccess_Errors(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        private global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Errors MapNonNullableIRequestFontAccess_RequestFontAccess_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            var dataTypeName = data.__typename;

            global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Errors result = null;

            if (dataTypeName.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.RequestFontAccess_RequestFontAccess_Errors_ErrorDetail(
                    code: data.Code ?? throw new global::System.ArgumentNullException(),
                    field: data.Field,
                    message: data.Message ?? throw new global::System.ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Maps the list of per-style outcomes with the same rules: null stays null, order is kept,
        /// and an element that maps to null throws.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Results> MapIRequestFontAccess_RequestFontAccess_ResultsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.AccessRequestOperationResultData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Results>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIRequestFontAccess_RequestFontAccess_Results(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        private global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Results MapNonNullableIRequestFontAccess_RequestFontAccess_Results(global::Quanero.Strawberry.GraphClient.State.AccessRequestOperationResultData data)
        {
            var dataTypeName = data.__typename;

            global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Results result = null;

            if (dataTypeName.Equals("AccessRequestOperationResult", global::System.StringComparison.Ordinal))
            {
                // StyleId and Success are required, while Error and Status pass through unchanged
                // and may be null. For example, an entry with Success false and an Error set still
                // maps normally, because only nulls in required fields abort the mapping.
                result = new global::Quanero.Strawberry.GraphClient.RequestFontAccess_RequestFontAccess_Results_AccessRequestOperationResult(
                    error: data.Error, 
                    status: data.Status, 
                    styleId: data.StyleId ?? throw new global::System.ArgumentNullException(), 
                    success: data.Success ?? throw new global::System.ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }
        /// <summary>
        /// Forwards to the typed Create, so a wrong info type throws the same ArgumentException
        /// here.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Carries the RequestFontAccess response data to its factory. It lists no entity ids, Version
    /// is 0, and WithVersion ignores its argument and returns a copy over the same data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class RequestFontAccessResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public RequestFontAccessResultInfo(
            global::Quanero.Strawberry.GraphClient.State.ManageAccessRequestsResponseData requestFontAccess)
        {
            RequestFontAccess = requestFontAccess;
        }

        public global::Quanero.Strawberry.GraphClient.State.ManageAccessRequestsResponseData RequestFontAccess { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new RequestFontAccessResultInfo(RequestFontAccess);
    }
}

/*
 * Turns the response data of the DeactivateStyle and DeactivateVariation operations into the typed
 * result objects that callers read. Each factory's Create unwraps its matching result info and
 * then walks the response tree from the top down. Object mappers check the exact __typename
 * string, list mappers map every element in order, and node mappers pick a result class by the
 * runtime type of the data. Required fields throw when null, optional fields pass through, and
 * nullable objects or lists map to null. The result info classes only hold the response data and
 * report no entity ids and version 0, so nothing here reads the entity store.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Holds no state, because the constructor and every mapper only read their arguments, so one
    /// instance can serve any number of Create calls. The mappers nest in the same shape as the
    /// response: the response object, then its errors and styles, then style nodes with their
    /// activation status and variations, then variation nodes and their status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DeactivateStyleResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.DeactivateStyleResult>
    {
        /// <summary>
        /// Takes no dependencies, because every mapping step works from the info object alone.
        /// </summary>
        public DeactivateStyleResultFactory()
        {
        }

        /// <summary>
        /// Reports the result interface rather than the concrete DeactivateStyleResult class. It is
        /// an explicit implementation, so it is visible only through the non-generic
        /// IOperationResultDataFactory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Quanero.Strawberry.GraphClient.DeactivateStyleResult"/>.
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
        /// Returns an instance of <see cref="global::Quanero.Strawberry.GraphClient.DeactivateStyleResult"/> with the
        /// data from the specified <paramref name="dataInfo"/>.
        /// </returns>
        public global::Quanero.Strawberry.GraphClient.DeactivateStyleResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // Only a DeactivateStyleResultInfo carries the DeactivateStyle payload. The snapshot
            // is never read, because the info holds the whole response tree and lists no entity
            // ids to look up.
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.DeactivateStyleResultInfo typedDataInfo)
            {
                return new global::Quanero.Strawberry.GraphClient.DeactivateStyleResult(
                    MapIDeactivateStyle_DeactivateStyle(typedDataInfo.DeactivateStyle)
                );
            }
            else
            {
                // Any other info type fails the pattern match and lands here, and so does a null
                // dataInfo.
                throw new global::System.ArgumentException("DeactivateStyleResultInfo expected.");
            }
        }

        /// <summary>
        /// Maps the top-level response object. A null payload gives a null field in the result
        /// instead of an exception, which differs from the element mappers further down.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle MapIDeactivateStyle_DeactivateStyle(global::Quanero.Strawberry.GraphClient.State.DeactivateStyleResponseData data)
        {
            if (data == null)
            {
                // The default for this interface type is null, so Create hands null into the
                // result.
                return default;
            }
            // Starts as null and is set only in the matching branch. The else branch throws, so
            // null is never returned past this point.
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle result = null;

            // The ordinal comparison is case sensitive. A __typename of "DeactivateStyleResponse"
            // is accepted, while "deactivateStyleResponse" falls through to the
            // NotSupportedException branch.
            if (data.__typename.Equals("DeactivateStyleResponse", global::System.StringComparison.Ordinal))
            {
                // Errors and Styles may be null and then map to null. A null Success aborts the
                // whole mapping with an ArgumentNullException that carries no parameter name.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_DeactivateStyleResponse(
                    errors: MapIDeactivateStyle_DeactivateStyle_ErrorsNonNullableArray(data.Errors),
                    success: data.Success ?? throw new global::System.ArgumentNullException(),
                    styles: MapIDeactivateStyle_DeactivateStyle_Styles(data.Styles)
                );
            }
            else
            {
                // Thrown for any typename other than the expected one, with no message naming the
                // value that was received.
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Copies the error list element by element and keeps the order. Two input entries give a
        /// two-item list, an empty list gives an empty list, and a null list gives null rather than
        /// an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Errors> MapIDeactivateStyle_DeactivateStyle_ErrorsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData> list)
        {
            if (list == null)
            {
                return null;
            }
            // A new List is built because each element is converted to a different interface type.
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Errors>();

            foreach (var item in list)
            {
                // The element mapper either returns a new object or throws, so this guard does not
                // fire on that path. A null element throws earlier, when its __typename is read.
                items.Add(MapNonNullableIDeactivateStyle_DeactivateStyle_Errors(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Has no null check, unlike the nullable mappers, and expects a non-null element from the
        /// list mapper.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Errors MapNonNullableIDeactivateStyle_DeactivateStyle_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Errors result = null;

            // Error entries must report the typename "ErrorDetail" exactly, and a difference in
            // case counts as a mismatch.
            if (data.__typename.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                // Code and Message are required and throw when null. Field is optional and passes
                // through unchanged.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Errors_ErrorDetail(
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
        /// Maps the styles connection. Null maps to null, and only the exact typename
        /// "StyleConnection" is accepted.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles MapIDeactivateStyle_DeactivateStyle_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles result = null;

            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                // Only Nodes is copied from the connection data.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_StyleConnection(
                    nodes: MapIDeactivateStyle_DeactivateStyle_Styles_NodesNonNullableArray(data.Nodes)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Follows the same contract as the error list mapper: null stays null, elements keep their
        /// order, and each element must map to a non-null node.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes> MapIDeactivateStyle_DeactivateStyle_Styles_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateStyle_DeactivateStyle_Styles_Nodes(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Chooses the node class from the runtime type of the data rather than from __typename,
        /// because a style node can be one of two concrete IStyleData types.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes MapNonNullableIDeactivateStyle_DeactivateStyle_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes result;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyle)
            {
                // An imported style has no selected fields in this operation, so its result object
                // is built with no arguments and its data is not read.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_ImportedStyle(
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyle)
            {
                // An inventory style needs a non-null Id. Its activation status and variations are
                // optional and go through their own nullable mappers.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle(
                    id: inventoryStyle.Id ?? throw new global::System.ArgumentNullException(), 
                    activatedStatus: MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus(inventoryStyle.ActivatedStatus), 
                    variations: MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations(inventoryStyle.Variations)
                );
            }
            else
            {
                // Reached by any other IStyleData type, and by a null element, because a null
                // matches neither pattern.
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Maps the activation status at style level, and null gives null. This mapper keeps both
        /// timestamps, while the variation-level mapper below keeps only the state.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus result = null;

            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                // ActivationState is required. ActivatedOn and DeactivatedOn are optional and
                // copied unchanged.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus(
                    activationState: data.ActivationState ?? throw new global::System.ArgumentNullException(),
                    activatedOn: data.ActivatedOn,
                    deactivatedOn: data.DeactivatedOn
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Maps a style's variation connection. Null gives null, and only "VariationConnection" is
        /// accepted as __typename.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations result = null;

            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                // Only the Nodes list is carried into the result connection.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_VariationConnection(
                    nodes: MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Maps variation nodes in order, with the same null and per-element rules as the other
        /// list mappers.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes> MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Recognises four variation data types by runtime type. Any other type, or a null element,
        /// reaches the NotSupportedException at the end.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes MapNonNullableIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes result;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariation)
            {
                // Both imported variation kinds and the inventory web kind are built with no
                // fields, so their data is never read.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariation)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariation)
            {
                // Only the inventory desktop kind carries data: a required Id, an optional Md5 and
                // an optional activation status.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
                    id: inventoryDesktopVariation.Id ?? throw new global::System.ArgumentNullException(), 
                    md5: inventoryDesktopVariation.Md5, 
                    activatedStatus: MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus(inventoryDesktopVariation.ActivatedStatus)
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariation)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// The variation-level status keeps only ActivationState, which must be non-null. A null
        /// status object maps to null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus MapIDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus result = null;

            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
                    activationState: data.ActivationState ?? throw new global::System.ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }
        /// <summary>
        /// Entry point for callers that hold only the non-generic IOperationResultDataFactory. It
        /// forwards to the typed Create, so both throw the same ArgumentException on a wrong info
        /// type.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Carries the raw DeactivateStyle response data from parsing to
    /// DeactivateStyleResultFactory.Create. It lists no entity ids and has a fixed version, so the
    /// result built from it does not depend on entity store state.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DeactivateStyleResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public DeactivateStyleResultInfo(
            global::Quanero.Strawberry.GraphClient.State.DeactivateStyleResponseData deactivateStyle)
        {
            DeactivateStyle = deactivateStyle;
        }

        /// <summary>
        /// Holds the raw response payload. It may be null, and Create then passes null into the
        /// result.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.State.DeactivateStyleResponseData DeactivateStyle { get; }

        /// <summary>
        /// Always empty, because the response objects are held inline in DeactivateStyle and the
        /// store has nothing to track.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        /// <summary>
        /// Fixed at zero for every instance.
        /// </summary>
        public ulong Version => 0;

        /// <summary>
        /// Discards the version argument. The copy holds the same response data and still reports
        /// Version 0.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new DeactivateStyleResultInfo(DeactivateStyle);
    }

    /// <summary>
    /// Mirrors DeactivateStyleResultFactory for the DeactivateVariation operation, with its own
    /// result classes and fewer fields selected on style and variation nodes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DeactivateVariationResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.DeactivateVariationResult>
    {
        public DeactivateVariationResultFactory()
        {
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult);

        /// <summary>
        /// Creates a new instance of <see cref="global::Quanero.Strawberry.GraphClient.DeactivateVariationResult"/>.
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
        /// Returns an instance of <see cref="global::Quanero.Strawberry.GraphClient.DeactivateVariationResult"/> with the
        /// data from the specified <paramref name="dataInfo"/>.
        /// </returns>
        public global::Quanero.Strawberry.GraphClient.DeactivateVariationResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // Requires a DeactivateVariationResultInfo, and anything else, including null, throws
            // ArgumentException. The snapshot is not read.
            if (dataInfo is global::Quanero.Strawberry.GraphClient.State.DeactivateVariationResultInfo typedDataInfo)
            {
                return new global::Quanero.Strawberry.GraphClient.DeactivateVariationResult(
                    MapIDeactivateVariation_DeactivateVariation(typedDataInfo.DeactivateVariation)
                );
            }
            else
            {
                throw new global::System.ArgumentException("DeactivateVariationResultInfo expected.");
            }
        }

        /// <summary>
        /// A null payload maps to null. Otherwise __typename must equal
        /// "DeactivateVariationResponse" exactly, or NotSupportedException is thrown.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation MapIDeactivateVariation_DeactivateVariation(global::Quanero.Strawberry.GraphClient.State.DeactivateVariationResponseData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation result = null;

            if (data.__typename.Equals("DeactivateVariationResponse", global::System.StringComparison.Ordinal))
            {
                // Success is required. Errors and Styles are optional and map to null when absent.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_DeactivateVariationResponse(
                    errors: MapIDeactivateVariation_DeactivateVariation_ErrorsNonNullableArray(data.Errors),
                    success: data.Success ?? throw new global::System.ArgumentNullException(),
                    styles: MapIDeactivateVariation_DeactivateVariation_Styles(data.Styles)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Null stays null. Each error keeps its position and must map to a non-null result, so
        /// three entries give three items in the same order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Errors> MapIDeactivateVariation_DeactivateVariation_ErrorsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Errors>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateVariation_DeactivateVariation_Errors(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Expects a non-null element. Code and Message must be present, and Field may be null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Errors MapNonNullableIDeactivateVariation_DeactivateVariation_Errors(global::Quanero.Strawberry.GraphClient.State.ErrorDetailData data)
        {
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Errors result = null;

            if (data.__typename.Equals("ErrorDetail", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Errors_ErrorDetail(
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
        /// Null gives null, and the typename must be exactly "StyleConnection". Only the node list
        /// is carried over.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles MapIDeactivateVariation_DeactivateVariation_Styles(global::Quanero.Strawberry.GraphClient.State.StyleConnectionData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles result = null;

            if (data.__typename.Equals("StyleConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_StyleConnection(
                    nodes: MapIDeactivateVariation_DeactivateVariation_Styles_NodesNonNullableArray(data.Nodes)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Keeps element order. A null list stays null rather than becoming empty.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes> MapIDeactivateVariation_DeactivateVariation_Styles_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IStyleData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateVariation_DeactivateVariation_Styles_Nodes(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Both style kinds carry only their variations here, so imported and inventory styles
        /// share one variation mapper and neither reads an Id or a status.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes MapNonNullableIDeactivateVariation_DeactivateVariation_Styles_Nodes(global::Quanero.Strawberry.GraphClient.State.IStyleData data)
        {
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes result;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedStyleData importedStyle)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_ImportedStyle(
                    variations: MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations(importedStyle.Variations)
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryStyleData inventoryStyle)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_InventoryStyle(
                    variations: MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations(inventoryStyle.Variations)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Shared by both style kinds. Null gives null, and the typename must be
        /// "VariationConnection".
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations(global::Quanero.Strawberry.GraphClient.State.VariationConnectionData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations result = null;

            if (data.__typename.Equals("VariationConnection", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_VariationConnection(
                    nodes: MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_NodesNonNullableArray(data.Nodes)
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Maps variation nodes in order. Any element that cannot be mapped throws, so the whole
        /// result fails rather than dropping that element.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes> MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_NodesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.IVariationData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes>();

            foreach (var item in list)
            {
                items.Add(MapNonNullableIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes(item) ?? throw new global::System.ArgumentNullException());
            }

            return items;
        }

        /// <summary>
        /// Selects the variation result class by runtime type, over the same four cases as the
        /// DeactivateStyle mapping. Unmatched types and null elements throw NotSupportedException.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes MapNonNullableIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes(global::Quanero.Strawberry.GraphClient.State.IVariationData data)
        {
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes result;

            if (data is global::Quanero.Strawberry.GraphClient.State.ImportedDesktopVariationData importedDesktopVariation)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.ImportedWebVariationData importedWebVariation)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryDesktopVariationData inventoryDesktopVariation)
            {
                // The inventory desktop variation keeps Md5 and its status but not Id, unlike the
                // DeactivateStyle mapping. The other three kinds are built with no fields.
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
                    md5: inventoryDesktopVariation.Md5, 
                    activatedStatus: MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus(inventoryDesktopVariation.ActivatedStatus)
                );
            }
            else if (data is global::Quanero.Strawberry.GraphClient.State.InventoryWebVariationData inventoryWebVariation)
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Follows the same rule as the DeactivateStyle variation status: null maps to null and
        /// ActivationState is required.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus MapIDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus(global::Quanero.Strawberry.GraphClient.State.ActivatedStatusData data)
        {
            if (data == null)
            {
                return default;
            }
            global::Quanero.Strawberry.GraphClient.IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus result = null;

            if (data.__typename.Equals("ActivatedStatus", global::System.StringComparison.Ordinal))
            {
                result = new global::Quanero.Strawberry.GraphClient.DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
                    activationState: data.ActivationState ?? throw new global::System.ArgumentNullException()
                );
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return result;
        }
        /// <summary>
        /// Forwards to the typed Create so that non-generic callers get the same checks and
        /// exceptions.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot) =>
            Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Holds the DeactivateVariation response for its factory. It lists no entity ids, Version
    /// stays 0, and WithVersion returns a copy that ignores the requested version.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DeactivateVariationResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public DeactivateVariationResultInfo(
            global::Quanero.Strawberry.GraphClient.State.DeactivateVariationResponseData deactivateVariation)
        {
            DeactivateVariation = deactivateVariation;
        }

        /// <summary>
        /// Holds the raw response payload. It may be null, and Create then passes null into the
        /// result.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.State.DeactivateVariationResponseData DeactivateVariation { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds =>
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0;

        /// <summary>
        /// The version argument is dropped, so the copy shares the same data and still reports 0.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new DeactivateVariationResultInfo(DeactivateVariation);
    }
}

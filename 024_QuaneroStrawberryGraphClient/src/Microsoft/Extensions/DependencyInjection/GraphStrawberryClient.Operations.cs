#nullable enable

using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

namespace Microsoft.Extensions.DependencyInjection
{
    public static partial class GraphStrawberryClientServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the serializers of the enums and input objects and, for every operation
        /// besides the three registered in ConfigureClient, its result factory, builder,
        /// executor and operation object.
        /// </summary>
        private static void ConfigureOperations(ServiceCollection services)
        {
            // Every serializer is added under the one service type ISerializer. The container
            // keeps all of them, and a consumer sees the whole set only by asking for
            // IEnumerable<ISerializer>. A plain ISerializer request returns only the last one
            // added, VariationSortInputInputValueFormatter. Removing a line here drops that type's
            // serializer from the set, and nothing fails at startup.
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ActivateFamilyInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ActivateStyleInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ActivateStyleWithMd5InputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ActivateVariationInputInputValueFormatter>();
            // Enum serializers and input value formatters share one list, sorted by type name
            // rather than grouped by kind. Nothing in this method depends on that order. The
            // enumerable resolves in registration order, so any consumer that picks the first
            // match sees this order.
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ActivationTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, AppPreferenceTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, AssetAccessRightSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, AssetLevelSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, AssetTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, BYOFFontAccessSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ChannelSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ChannelStateSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, DateRangeInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, DeactivateFamiliesInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, DeactivateStyleInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, DeactivateVariationInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, DeactivationTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, DocumentMetadataFontInfoInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, FacetInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, FacetTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, FamilyInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, FontDifferenceInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, FontDifferenceMd5PairInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, GetAssetInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, GetAssetsInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, GetDownloadUrlInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, GetMyLibraryFamiliesInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, GetVariationInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ImportScopeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ListTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, PaginationInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ProductTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, ProjectStatusSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, RequestFontAccessInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, SaveDocumentMetadataInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, SharingTypeSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, SortOrderSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, SortParamsInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, StyleInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, VariationFilterInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, VariationInputInputValueFormatter>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, VariationSortFieldSerializer>();
            services.AddSingleton<global::StrawberryShake.Serialization.ISerializer, VariationSortInputInputValueFormatter>();

            // Each operation gets seven registrations: typed result data factory, untyped factory
            // alias, request factory alias, result builder, executor, concrete operation, and
            // operation interface. The method has 23 such blocks with the same shape, and only the
            // type names change. The typed factory is registered by implementation type, so the
            // container constructs it, owns it and disposes it with the provider.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>, global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResultFactory>();
            // The untyped IOperationResultDataFactory forwards to the typed registration above
            // instead of naming the implementation a second time. Both service types therefore
            // hand out one instance; a second AddSingleton with the implementation type would
            // create a second instance. Every block adds one more IOperationResultDataFactory, so
            // the full set is reached only through IEnumerable<IOperationResultDataFactory>, with
            // 23 entries from this method.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>>());
            // IOperationRequestFactory forwards to the mutation interface, which forwards again to
            // the concrete ActivateFamilyMutation registered further down. Forwards are followed
            // only when a service is resolved, not when it is registered, so the alias may come
            // before its target. All three service types share one ActivateFamilyMutation
            // instance. Without the concrete registration, resolving any of them throws from
            // GetRequiredService.
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation>());
            // The builder turns the JsonDocument response into an IActivateFamilyResult. It is a
            // singleton, so every execution of this operation goes through the same builder
            // instance.
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>, global::Quanero.Strawberry.GraphClient.State.ActivateFamilyBuilder>();
            // A factory is needed because the executor takes the connection as an instance but the
            // builder and the result patcher as delegates. IHttpConnection is resolved once, when
            // this singleton is first built, and it has to be registered on the same provider or
            // that first resolution throws. The two lambdas are not called while this factory
            // runs. Each later call goes back to the provider and, since both targets are
            // singletons, gets the same instance every time. No store is handed to the storeless
            // executor, so this operation's results are not written to an entity store.
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            // The concrete operation has a registration of its own so that the interface forward
            // below and the IOperationRequestFactory forward above resolve to this single instance
            // instead of each constructing one.
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.ActivateFamilyMutation>();
            // Callers inject IActivateFamilyMutation. The concrete class stays resolvable as well
            // and returns the same object.
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.ActivateFamilyMutation>());

            // Same seven-step shape as the ActivateFamily block; only the operation and result
            // type names differ.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>, global::Quanero.Strawberry.GraphClient.State.ActivateStyleResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>>());
            // A forwarding lambda compiles with any service whose type fits
            // IOperationRequestFactory. A line copied from another block and still naming that
            // block's interface therefore builds fine, registers the other operation a second time
            // and leaves this one out of the enumerable.
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IActivateStyleMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateStyleResult>, global::Quanero.Strawberry.GraphClient.State.ActivateStyleBuilder>();
            // IOperationExecutor is keyed by the result type. Each operation therefore needs a
            // result interface of its own. If two blocks shared one, a single-service request
            // would get only the later executor, because the last registration wins.
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateStyleResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateStyleResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.ActivateStyleMutation>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IActivateStyleMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.ActivateStyleMutation>());

            // The ActivateVariation block follows the same pattern. The generic constraints on the
            // AddSingleton<TService, TImplementation> lines make a mismatched factory or builder
            // fail at compile time, unlike the lambda forwards.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>, global::Quanero.Strawberry.GraphClient.State.ActivateVariationResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IActivateVariationMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateVariationResult>, global::Quanero.Strawberry.GraphClient.State.ActivateVariationBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateVariationResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IActivateVariationResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.ActivateVariationMutation>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IActivateVariationMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.ActivateVariationMutation>());

            // The DeactivateFamilies block uses the plural name in every one of its types, and the
            // typed registrations resolve only when every name in the block matches.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>, global::Quanero.Strawberry.GraphClient.State.DeactivateFamiliesResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>, global::Quanero.Strawberry.GraphClient.State.DeactivateFamiliesBuilder>();
            // The connection is resolved once for this executor instance, and all executors in
            // this method request the same IHttpConnection service, so they share whatever
            // instance that registration provides.
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.DeactivateFamiliesMutation>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.DeactivateFamiliesMutation>());

            // The DeactivateStyle block; its registrations are independent of the other blocks, so
            // blocks can be reordered without changing what each service type resolves to.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>, global::Quanero.Strawberry.GraphClient.State.DeactivateStyleResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>, global::Quanero.Strawberry.GraphClient.State.DeactivateStyleBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.DeactivateStyleMutation>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.DeactivateStyleMutation>());

            // The DeactivateVariation block is the last mutation before the queries.
            // RequestFontAccess and SaveDocumentMetadata at the end are also mutations.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>, global::Quanero.Strawberry.GraphClient.State.DeactivateVariationResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>, global::Quanero.Strawberry.GraphClient.State.DeactivateVariationBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.DeactivateVariationMutation>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.DeactivateVariationMutation>());

            // First query block. Queries are registered exactly like mutations: the request
            // factory alias points at the query interface, and the executor is the same storeless
            // kind.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>, global::Quanero.Strawberry.GraphClient.State.GetDocumentMetadataResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>, global::Quanero.Strawberry.GraphClient.State.GetDocumentMetadataBuilder>();
            // The factory captures sp, the root provider. The lambdas passed to the executor also
            // resolve from that root provider for as long as the executor lives, not from any
            // scope.
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            // The concrete query is registered by type so the forwards to
            // IGetDocumentMetadataQuery and IOperationRequestFactory share it.
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetDocumentMetadataQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetDocumentMetadataQuery>());

            // The GetFamilyFontVariations block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>, global::Quanero.Strawberry.GraphClient.State.GetFamilyFontVariationsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>, global::Quanero.Strawberry.GraphClient.State.GetFamilyFontVariationsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetFamilyFontVariationsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetFamilyFontVariationsQuery>());

            // The GetFamilyVariationAssets block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>, global::Quanero.Strawberry.GraphClient.State.GetFamilyVariationAssetsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>, global::Quanero.Strawberry.GraphClient.State.GetFamilyVariationAssetsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssetsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetFamilyVariationAssetsQuery>());

            // The GetFontBridgeDownloadUrls block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>, global::Quanero.Strawberry.GraphClient.State.GetFontBridgeDownloadUrlsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>, global::Quanero.Strawberry.GraphClient.State.GetFontBridgeDownloadUrlsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrlsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetFontBridgeDownloadUrlsQuery>());

            // The GetFontDifference block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>, global::Quanero.Strawberry.GraphClient.State.GetFontDifferenceResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>, global::Quanero.Strawberry.GraphClient.State.GetFontDifferenceBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetFontDifferenceQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetFontDifferenceQuery>());

            // The GetFontProjectAllStyles block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>, global::Quanero.Strawberry.GraphClient.State.GetFontProjectAllStylesResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>, global::Quanero.Strawberry.GraphClient.State.GetFontProjectAllStylesBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetFontProjectAllStylesQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetFontProjectAllStylesQuery>());

            // The GetFontProjectDetails block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>, global::Quanero.Strawberry.GraphClient.State.GetFontProjectDetailsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>, global::Quanero.Strawberry.GraphClient.State.GetFontProjectDetailsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetFontProjectDetailsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetFontProjectDetailsQuery>());

            // The GetProfileData block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>, global::Quanero.Strawberry.GraphClient.State.GetProfileDataResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>, global::Quanero.Strawberry.GraphClient.State.GetProfileDataBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetProfileDataQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetProfileDataQuery>());

            // The GetProjectByDocumentId block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>, global::Quanero.Strawberry.GraphClient.State.GetProjectByDocumentIdResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>, global::Quanero.Strawberry.GraphClient.State.GetProjectByDocumentIdBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetProjectByDocumentIdQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetProjectByDocumentIdQuery>());

            // The GetProjectManagementStatus block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>, global::Quanero.Strawberry.GraphClient.State.GetProjectManagementStatusResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>, global::Quanero.Strawberry.GraphClient.State.GetProjectManagementStatusBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetProjectManagementStatusQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetProjectManagementStatusQuery>());

            // The GetSimilarFonts block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>, global::Quanero.Strawberry.GraphClient.State.GetSimilarFontsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>, global::Quanero.Strawberry.GraphClient.State.GetSimilarFontsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetSimilarFontsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetSimilarFontsQuery>());

            // The GetSyncedVariations block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>, global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>, global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetSyncedVariationsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetSyncedVariationsQuery>());

            // The GetUserAssets block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>, global::Quanero.Strawberry.GraphClient.State.GetUserAssetsResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>, global::Quanero.Strawberry.GraphClient.State.GetUserAssetsBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetUserAssetsQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetUserAssetsQuery>());

            // The GetUserFontList block follows the same pattern as the blocks above.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>, global::Quanero.Strawberry.GraphClient.State.GetUserFontListResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>, global::Quanero.Strawberry.GraphClient.State.GetUserFontListBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetUserFontListQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetUserFontListQuery>());

            // The GetVariationsMetaData block is the last query block.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>, global::Quanero.Strawberry.GraphClient.State.GetVariationsMetaDataResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>, global::Quanero.Strawberry.GraphClient.State.GetVariationsMetaDataBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.GetVariationsMetaDataQuery>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.GetVariationsMetaDataQuery>());

            // RequestFontAccess is a mutation placed after the queries. It still needs its own
            // IOperationResultDataFactory and IOperationRequestFactory entries, or it is absent
            // from both enumerables.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>, global::Quanero.Strawberry.GraphClient.State.RequestFontAccessResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>, global::Quanero.Strawberry.GraphClient.State.RequestFontAccessBuilder>();
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.RequestFontAccessMutation>();
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.RequestFontAccessMutation>());

            // The SaveDocumentMetadata block is the last one. A new operation needs all seven
            // registrations with every type name replaced. Serializers for any new enum or input
            // type it uses also have to be added to the list at the top.
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>, global::Quanero.Strawberry.GraphClient.State.SaveDocumentMetadataResultFactory>();
            services.AddSingleton<global::StrawberryShake.IOperationResultDataFactory>(sp => sp.GetRequiredService<global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>>());
            services.AddSingleton<global::StrawberryShake.IOperationRequestFactory>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation>());
            services.AddSingleton<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>, global::Quanero.Strawberry.GraphClient.State.SaveDocumentMetadataBuilder>();
            // Like every executor here, this one is created on first request, so a missing
            // IHttpConnection shows up only when some code first resolves
            // IOperationExecutor<ISaveDocumentMetadataResult>.
            services.AddSingleton<global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>>(sp =>
                new global::StrawberryShake.StorelessOperationExecutor<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>(
                    sp.GetRequiredService<global::StrawberryShake.Transport.Http.IHttpConnection>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IOperationResultBuilder<global::System.Text.Json.JsonDocument, global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>>(),
                    () => sp.GetRequiredService<global::StrawberryShake.IResultPatcher<global::System.Text.Json.JsonDocument>>()));
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataMutation>();
            // The operation interface is the last service this method registers.
            services.AddSingleton<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation>(sp => sp.GetRequiredService<global::Quanero.Strawberry.GraphClient.SaveDocumentMetadataMutation>());
        }
    }
}

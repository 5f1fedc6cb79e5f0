// Operation classes and their documents, one per query/mutation interface of the client.
#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Runs the ActivateFamily mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamilyMutation : global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation
    {
        /// <summary>
        /// MemberwiseClone in With copies this reference, so every clone sends through the same
        /// executor; only _configure differs between clones.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult> _operationExecutor;
        /// <summary>
        /// Looked up once, by the schema type name "ActivateFamilyInput", and reused by every
        /// request this instance and its clones build.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _activateFamilyInputFormatter;
        /// <summary>
        /// Per-request actions in an immutable array, so a clone can append its own action without
        /// changing the array the original still reads. It starts empty, so a fresh instance sends
        /// requests without changes.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public ActivateFamilyMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Checked here so that a null executor fails at construction rather than at the first
            // ExecuteAsync or Watch.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _activateFamilyInputFormatter = serializerResolver.GetInputValueFormatter("ActivateFamilyInput");
        }

        /// <summary>
        /// Reports IActivateFamilyResult to code that sees this object only as an
        /// IOperationRequestFactory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IActivateFamilyResult);

        /// <summary>
        /// Returns a new instance with configure appended and leaves this one as it was, so
        /// configured copies can branch from a shared base. A null configure throws
        /// ArgumentNullException and no clone is returned.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            // The clone is shallow: executor and formatter are shared, and _configure is replaced
            // on the next line rather than changed in place.
            var clone = (ActivateFamilyMutation)MemberwiseClone();
            // ImmutableArray.Add returns a new array. For example, a base holding [a] yields, via
            // With(b), a clone holding [a, b] while the base still holds [a].
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// requestUri is captured now and applied to each request at send time. Because this goes
        /// through With, it also returns a new instance.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The closure holds the caller's HttpClient; nothing here disposes it, so it stays owned
        /// by the caller.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Builds a fresh request on every call, runs the configure actions on it, then sends it.
        /// The input is formatted before any action runs, so actions see the variables in formatted
        /// form.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>> ExecuteAsync(ActivateFamilyInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            // Actions run in the order they were added, so a later action sees, and can overwrite,
            // what an earlier one set.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. The token goes to the executor unchanged.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The configure actions run once, when Watch is called, and not again for each value the
        /// observable emits. A null strategy leaves the choice to the executor.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>> Watch(ActivateFamilyInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Puts the single "input" variable into the dictionary. Its key has to equal the variable
        /// name declared in the document Body ($input).
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(ActivateFamilyInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // A null input is still added under "input" with a null value, so the key is always
            // present.
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// Shared by the typed path and by IOperationRequestFactory.Create. The document hash is
        /// sent as the request id, so Body and Hash must be changed together.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: ActivateFamilyMutationDocument.Instance.Hash.Value,
                name: "ActivateFamily",
                document: ActivateFamilyMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// A null value comes back as null without reaching the formatter; anything else is
        /// converted by the ActivateFamilyInput formatter.
        /// </summary>
        private object? FormatInput(ActivateFamilyInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _activateFamilyInputFormatter.Format(value);
        }

        /// <summary>
        /// The dictionary goes into the request without passing through FormatInput, so callers of
        /// this entry must supply values that are already formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The ActivateFamily document: <c>mutation ActivateFamily($input: ActivateFamilyInput!) { activateFamily(input: $input) { __typename errors { __typename code field message } families { __typename totalCount totalStyleCount totalVariat…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class ActivateFamilyMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only object of this type and every request refers to that
        /// same document.
        /// </summary>
        private ActivateFamilyMutationDocument()
        {
        }

        /// <summary>
        /// Created once, on first use of the type, and shared by all requests.
        /// </summary>
        public static ActivateFamilyMutationDocument Instance { get; } = new ActivateFamilyMutationDocument();

        /// <summary>
        /// Must agree with the keyword that opens Body ("mutation").
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// The u8 literal is UTF-8 over static data, so reading Body allocates nothing. Every
        /// selection set asks for __typename, so each returned object carries its concrete type
        /// name.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation ActivateFamily($input: ActivateFamilyInput!) { activateFamily(input: $input) { __typename errors { __typename code field message } families { __typename totalCount totalStyleCount totalVariationCount nodes { __typename activatedStatus { __typename activationState activatedOn deactivatedOn } id styles { __typename nodes { __typename id variations { __typename nodes { __typename activatedStatus { __typename activationState } id md5 } } } } } } } }"u8;

        /// <summary>
        /// Labelled "md5Hash" and sent as the request id. It belongs to this exact Body text, so
        /// editing one without the other leaves them out of step.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "754ab8862445ca66aeb4b08290cfbe88");

        /// <summary>
        /// Decodes Body on every call, so each ToString allocates a new string.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the ActivateStyle mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyleMutation : global::Quanero.Strawberry.GraphClient.IActivateStyleMutation
    {
        /// <summary>
        /// Shared with every clone made by With, as in the other operations here.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateStyleResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "ActivateStyleInput"; the name must match the type
        /// declared for $input in the Body.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _activateStyleInputFormatter;
        /// <summary>
        /// Immutable so clones made by With never change the list the original reads; empty means
        /// requests go out unchanged.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public ActivateStyleMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateStyleResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // A null executor fails here rather than on the first send.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _activateStyleInputFormatter = serializerResolver.GetInputValueFormatter("ActivateStyleInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IActivateStyleResult);

        /// <summary>
        /// Returns a new instance with configure appended and leaves this one unchanged. A null
        /// configure throws before anything is returned.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateStyleMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (ActivateStyleMutation)MemberwiseClone();
            // Add yields a new array, so the original keeps its old action list.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is captured now and applied to each request this copy sends.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateStyleMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The HttpClient stays owned by the caller; nothing here disposes it.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateStyleMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// A new request per call: format input, apply the actions in the order they were added,
        /// then send with the caller's token.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>> ExecuteAsync(ActivateStyleInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The actions are applied once, when Watch is called, not for each emitted result.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>> Watch(ActivateStyleInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key must match $input in the document Body. A null input is kept as a null
        /// entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(ActivateStyleInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The request id is the document hash, so this request only matches the Body it was hashed
        /// from.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: ActivateStyleMutationDocument.Instance.Hash.Value,
                name: "ActivateStyle",
                document: ActivateStyleMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null is passed through without reaching the formatter.
        /// </summary>
        private object? FormatInput(ActivateStyleInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _activateStyleInputFormatter.Format(value);
        }

        /// <summary>
        /// Values given here bypass FormatInput and must already be in formatted form.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The ActivateStyle document: <c>mutation ActivateStyle($input: ActivateStyleInput!) { activateStyle(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename activatedStatus …</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class ActivateStyleMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object for this operation.
        /// </summary>
        private ActivateStyleMutationDocument()
        {
        }

        public static ActivateStyleMutationDocument Instance { get; } = new ActivateStyleMutationDocument();

        /// <summary>
        /// Must agree with the "mutation" keyword that opens Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Unlike ActivateFamily this selects a success flag and the styles, not families.
        /// Variations ask for activatedOn but not deactivatedOn.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation ActivateStyle($input: ActivateStyleInput!) { activateStyle(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename activatedStatus { __typename activationState activatedOn deactivatedOn } id variations { __typename nodes { __typename activatedStatus { __typename activationState activatedOn } id md5 } } } } } }"u8;

        /// <summary>
        /// Sent as the request id; keep it in step with Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "5634777de077a0f1bcd6c622fb887a1a");

        /// <summary>
        /// Allocates a new string from Body on every call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the ActivateVariation mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariationMutation : global::Quanero.Strawberry.GraphClient.IActivateVariationMutation
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateVariationResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "ActivateVariationInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _activateVariationInputFormatter;
        /// <summary>
        /// Per-request actions; immutable so clones append without touching the original's list.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public ActivateVariationMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IActivateVariationResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor instead of at send time.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _activateVariationInputFormatter = serializerResolver.GetInputValueFormatter("ActivateVariationInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IActivateVariationResult);

        /// <summary>
        /// Returns a configured copy and leaves this instance unchanged; null configure throws
        /// ArgumentNullException.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateVariationMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (ActivateVariationMutation)MemberwiseClone();
            // The clone gets a new array; the original array is not modified.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is captured in the closure and applied on every send from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateVariationMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IActivateVariationMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Each call builds its own request, so concurrent calls do not share a request object.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>> ExecuteAsync(ActivateVariationInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false): the continuation does not return to the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once here, not per emitted result.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>> Watch(ActivateVariationInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input in Body; a null input is kept as a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(ActivateVariationInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// Uses the document hash as the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: ActivateVariationMutationDocument.Instance.Hash.Value,
                name: "ActivateVariation",
                document: ActivateVariationMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null is returned as null without calling the formatter.
        /// </summary>
        private object? FormatInput(ActivateVariationInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _activateVariationInputFormatter.Format(value);
        }

        /// <summary>
        /// Bypasses FormatInput; the values must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The ActivateVariation document: <c>mutation ActivateVariation($input: ActivateVariationInput!) { activateVariation(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename vari…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class ActivateVariationMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private ActivateVariationMutationDocument()
        {
        }

        public static ActivateVariationMutationDocument Instance { get; } = new ActivateVariationMutationDocument();

        /// <summary>
        /// Matches the "mutation" keyword at the start of Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Selects variation md5 and activation state under styles; no ids are requested at style
        /// or variation level.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation ActivateVariation($input: ActivateVariationInput!) { activateVariation(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename variations { __typename nodes { __typename activatedStatus { __typename activationState } md5 } } } } } }"u8;

        /// <summary>
        /// The request id for this Body; change the two together.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "8edcd3b7eea081781a86374cd15b11b8");

        /// <summary>
        /// Decodes Body afresh on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the DeactivateFamilies mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamiliesMutation : global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "DeactivateFamiliesInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _deactivateFamiliesInputFormatter;
        /// <summary>
        /// Immutable action list; clones append without changing the original.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public DeactivateFamiliesMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // A null executor throws here instead of at the first send.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _deactivateFamiliesInputFormatter = serializerResolver.GetInputValueFormatter("DeactivateFamiliesInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions. A null configure throws
        /// ArgumentNullException.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (DeactivateFamiliesMutation)MemberwiseClone();
            // Replaces the clone's array with a longer copy and leaves the original untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request this copy sends.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Fresh request per call; actions run in the order they were added, after the input is
        /// formatted.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>> ExecuteAsync(DeactivateFamiliesInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions are applied once, at subscription set-up, not per emitted result.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>> Watch(DeactivateFamiliesInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(DeactivateFamiliesInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash doubles as the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: DeactivateFamiliesMutationDocument.Instance.Hash.Value,
                name: "DeactivateFamilies",
                document: DeactivateFamiliesMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through without reaching the formatter.
        /// </summary>
        private object? FormatInput(DeactivateFamiliesInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _deactivateFamiliesInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The DeactivateFamilies document: <c>mutation DeactivateFamilies($input: DeactivateFamiliesInput!) { deactivateFamilies(input: $input) { __typename errors { __typename code field message } families { __typename nodes { __typename activat…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class DeactivateFamiliesMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private DeactivateFamiliesMutationDocument()
        {
        }

        public static DeactivateFamiliesMutationDocument Instance { get; } = new DeactivateFamiliesMutationDocument();

        /// <summary>
        /// Matches the "mutation" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Selects families with activation dates, plus styles and variations. Unlike
        /// ActivateFamily it asks for no totals.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation DeactivateFamilies($input: DeactivateFamiliesInput!) { deactivateFamilies(input: $input) { __typename errors { __typename code field message } families { __typename nodes { __typename activatedStatus { __typename activationState activatedOn deactivatedOn } id styles { __typename nodes { __typename id variations { __typename nodes { __typename activatedStatus { __typename activationState } id md5 } } } } } } } }"u8;

        /// <summary>
        /// Sent as the request id; keep it in step with Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "48e09df62ab90b1ed1495d1387f28d87");

        /// <summary>
        /// Allocates a new string on every call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the DeactivateStyle mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyleMutation : global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "DeactivateStyleInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _deactivateStyleInputFormatter;
        /// <summary>
        /// Immutable action list; starts empty.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public DeactivateStyleMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _deactivateStyleInputFormatter = serializerResolver.GetInputValueFormatter("DeactivateStyleInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult);

        /// <summary>
        /// Returns a configured copy and leaves this instance unchanged; null configure throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (DeactivateStyleMutation)MemberwiseClone();
            // The clone receives a new, longer array; the original keeps its own.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is captured and applied on every send from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Builds, configures and sends a new request on each call.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>> ExecuteAsync(DeactivateStyleInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>> Watch(DeactivateStyleInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input is kept as a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(DeactivateStyleInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is used as the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: DeactivateStyleMutationDocument.Instance.Hash.Value,
                name: "DeactivateStyle",
                document: DeactivateStyleMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null is returned unformatted.
        /// </summary>
        private object? FormatInput(DeactivateStyleInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _deactivateStyleInputFormatter.Format(value);
        }

        /// <summary>
        /// Caller-supplied values skip FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The DeactivateStyle document: <c>mutation DeactivateStyle($input: DeactivateStyleInput!) { deactivateStyle(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename activatedS…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class DeactivateStyleMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private DeactivateStyleMutationDocument()
        {
        }

        public static DeactivateStyleMutationDocument Instance { get; } = new DeactivateStyleMutationDocument();

        /// <summary>
        /// Matches the "mutation" keyword that opens Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Same selection shape as ActivateStyle except that variation activation state carries no
        /// dates.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation DeactivateStyle($input: DeactivateStyleInput!) { deactivateStyle(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename activatedStatus { __typename activationState activatedOn deactivatedOn } id variations { __typename nodes { __typename activatedStatus { __typename activationState } id md5 } } } } } }"u8;

        /// <summary>
        /// Request id for this exact Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "ddaa3f7938028b248e3d2bb702866599");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the DeactivateVariation mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariationMutation : global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "DeactivateVariationInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _deactivateVariationInputFormatter;
        /// <summary>
        /// Immutable action list; clones append without affecting the original.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public DeactivateVariationMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // A null executor throws here rather than at send time.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _deactivateVariationInputFormatter = serializerResolver.GetInputValueFormatter("DeactivateVariationInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult);

        /// <summary>
        /// Returns a configured copy; null configure throws ArgumentNullException.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (DeactivateVariationMutation)MemberwiseClone();
            // Add creates a new array for the clone; the original's list is unchanged.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is captured and applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call, configured in the order the actions were added.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>> ExecuteAsync(DeactivateVariationInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions are applied once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateVariationResult>> Watch(DeactivateVariationInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(DeactivateVariationInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash serves as the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: DeactivateVariationMutationDocument.Instance.Hash.Value,
                name: "DeactivateVariation",
                document: DeactivateVariationMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(DeactivateVariationInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _deactivateVariationInputFormatter.Format(value);
        }

        /// <summary>
        /// Bypasses FormatInput; values must be preformatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The DeactivateVariation document: <c>mutation DeactivateVariation($input: DeactivateVariationInput!) { deactivateVariation(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typenam…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class DeactivateVariationMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private DeactivateVariationMutationDocument()
        {
        }

        public static DeactivateVariationMutationDocument Instance { get; } = new DeactivateVariationMutationDocument();

        /// <summary>
        /// Matches the "mutation" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Same selection as ActivateVariation, so callers of either read the same result shape.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation DeactivateVariation($input: DeactivateVariationInput!) { deactivateVariation(input: $input) { __typename errors { __typename code field message } success styles { __typename nodes { __typename variations { __typename nodes { __typename activatedStatus { __typename activationState } md5 } } } } } }"u8;

        /// <summary>
        /// Request id for this Body; change the two together.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "e6c3162ee040ff2797e7f314d29f4cdc");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetDocumentMetadata query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDocumentMetadataQuery : global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult> _operationExecutor;
        /// <summary>
        /// The built-in "String" formatter, used for the one scalar variable.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetDocumentMetadataQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetDocumentMetadataQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// fileIdentifier is declared non-nullable here, while $fileIdentifier in Body is a
        /// nullable String; FormatFileIdentifier still turns a null into a null variable.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>> ExecuteAsync(string fileIdentifier, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(fileIdentifier);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataResult>> Watch(string fileIdentifier, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(fileIdentifier);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The key "fileIdentifier" must equal the $fileIdentifier name in Body.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(string fileIdentifier)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("fileIdentifier", FormatFileIdentifier(fileIdentifier));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetDocumentMetadataQueryDocument.Instance.Hash.Value,
                name: "GetDocumentMetadata",
                document: GetDocumentMetadataQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null is returned as null, which the nullable $fileIdentifier accepts; other strings go
        /// through the String formatter.
        /// </summary>
        private object? FormatFileIdentifier(string? value)
        {
            if (value is null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatFileIdentifier and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetDocumentMetadata document: <c>query GetDocumentMetadata($fileIdentifier: String) { getDocumentMetadata(fileIdentifier: $fileIdentifier) { __typename success metadata { __typename fileIdentifier fontsInfo { __typename psName fontSe…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetDocumentMetadataQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetDocumentMetadataQueryDocument()
        {
        }

        public static GetDocumentMetadataQueryDocument Instance { get; } = new GetDocumentMetadataQueryDocument();

        /// <summary>
        /// A query, matching the "query" keyword that opens Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Returns success, the metadata with per-font info, and errors, all in one result.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetDocumentMetadata($fileIdentifier: String) { getDocumentMetadata(fileIdentifier: $fileIdentifier) { __typename success metadata { __typename fileIdentifier fontsInfo { __typename psName fontSenseId md5 familyName version format is3pf styleId } type version documentProjectId } errors { __typename code field message } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "88e62249508bc3c02c9f3eaac44c568f");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// The newer form of GetDownloadUrl (getDownloadUrl for a GetDownloadUrlInput), beside the older form in GetDownloadUrlQuery.cs.
    /// </summary>
    public partial class GetDownloadUrlQuery : global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery
    {
        /// <summary>
        /// The formatter for the schema type "GetDownloadUrlInput"; FormatInput relies on it.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _getDownloadUrlInputFormatter;
        /// <summary>
        /// Immutable action list; With gives each copy its own array.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// Returns a configured copy as IGetDownloadUrlQuery; this instance is left unchanged.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetDownloadUrlQuery)MemberwiseClone();
            // A null configure throws before the clone is returned.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is captured and applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// A new request per call, configured in the order the actions were added, then sent with
        /// the caller's token.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> ExecuteAsync(GetDownloadUrlInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> Watch(GetDownloadUrlInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Builds the request directly against GetDownloadUrlDownloadUrlsQueryDocument. Its hash is
        /// the id and "GetDownloadUrl" is the operation name, which must equal the name in that
        /// document's Body.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(GetDownloadUrlInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            // The "input" key matches $input; a null input is kept as a null entry.
            variables.Add("input", FormatInput(input));
            return new global::StrawberryShake.OperationRequest(
                id: GetDownloadUrlDownloadUrlsQueryDocument.Instance.Hash.Value,
                name: "GetDownloadUrl",
                document: GetDownloadUrlDownloadUrlsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through without reaching the formatter.
        /// </summary>
        private object? FormatInput(GetDownloadUrlInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _getDownloadUrlInputFormatter.Format(value);
        }
    }

    /// <summary>
    /// The GetDownloadUrl document: <c>query GetDownloadUrl($input: GetDownloadUrlInput!) { getDownloadUrl(input: $input) { __typename success errors { __typename code message } downloadUrls { __typename md5 url } } }</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetDownloadUrlDownloadUrlsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetDownloadUrlDownloadUrlsQueryDocument()
        {
        }

        public static GetDownloadUrlDownloadUrlsQueryDocument Instance { get; } = new GetDownloadUrlDownloadUrlsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// errors selects code and message only, without the field member the mutation documents
        /// ask for.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetDownloadUrl($input: GetDownloadUrlInput!) { getDownloadUrl(input: $input) { __typename success errors { __typename code message } downloadUrls { __typename md5 url } } }"u8;

        /// <summary>
        /// Request id for this Body; change the two together.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "8106b57ba3df984fb270f46d2f802efe");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetFamilyFontVariations query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariationsQuery : global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult> _operationExecutor;
        /// <summary>
        /// Formats $input, whose schema type is FamilyInput.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _familyInputFormatter;
        /// <summary>
        /// Formats $variationPagination, whose schema type is PaginationInput.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _paginationInputFormatter;
        /// <summary>
        /// Formats $styleFilterInput. Its schema type is StyleInput, not the StyleFilterInput used
        /// by GetSyncedVariationsWithCursor.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _styleInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetFamilyFontVariationsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // Each formatter is resolved by schema type name, which is not the variable name.
            _familyInputFormatter = serializerResolver.GetInputValueFormatter("FamilyInput");
            _paginationInputFormatter = serializerResolver.GetInputValueFormatter("PaginationInput");
            _styleInputFormatter = serializerResolver.GetInputValueFormatter("StyleInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetFamilyFontVariationsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// All three arguments map to non-null variables in Body (FamilyInput!, StyleInput!,
        /// PaginationInput!).
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>> ExecuteAsync(FamilyInput input, StyleInput styleFilterInput, PaginationInput variationPagination, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input, styleFilterInput, variationPagination);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsResult>> Watch(FamilyInput input, StyleInput styleFilterInput, PaginationInput variationPagination, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input, styleFilterInput, variationPagination);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Adds three variables; each key must equal its $name in Body, and Dictionary.Add would
        /// throw on a repeated key.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(FamilyInput input, StyleInput styleFilterInput, PaginationInput variationPagination)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            // The StyleInput formatter is chosen by type, even though the variable is called
            // styleFilterInput.
            variables.Add("styleFilterInput", FormatStyleFilterInput(styleFilterInput));
            variables.Add("variationPagination", FormatVariationPagination(variationPagination));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash serves as the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetFamilyFontVariationsQueryDocument.Instance.Hash.Value,
                name: "GetFamilyFontVariations",
                document: GetFamilyFontVariationsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through; otherwise the FamilyInput formatter is used.
        /// </summary>
        private object? FormatInput(FamilyInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _familyInputFormatter.Format(value);
        }

        /// <summary>
        /// Null passes through; otherwise the StyleInput formatter is used.
        /// </summary>
        private object? FormatStyleFilterInput(StyleInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _styleInputFormatter.Format(value);
        }

        /// <summary>
        /// Null passes through; otherwise the PaginationInput formatter is used.
        /// </summary>
        private object? FormatVariationPagination(PaginationInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _paginationInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass the Format methods and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetFamilyFontVariations document: <c>query GetFamilyFontVariations($input: FamilyInput!, $styleFilterInput: StyleInput!, $variationPagination: PaginationInput!) { getFamilies(input: $input, styleFilterInput: $styleFilterInput, variationP…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFamilyFontVariationsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetFamilyFontVariationsQueryDocument()
        {
        }

        public static GetFamilyFontVariationsQueryDocument Instance { get; } = new GetFamilyFontVariationsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Inline fragments split on the concrete family and style types. Variations are fetched
        /// only under ImportedFamily; the InventoryFamily branch returns style ids alone.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetFamilyFontVariations($input: FamilyInput!, $styleFilterInput: StyleInput!, $variationPagination: PaginationInput!) { getFamilies(input: $input, styleFilterInput: $styleFilterInput, variationPagination: $variationPagination) { __typename totalCount pageInfo { __typename pageNum pageSize hasNextPage } nodes { __typename id ... on ImportedFamily { styles { __typename totalCount nodes { __typename id ... on ImportedStyle { variations { __typename totalCount nodes { __typename md5 psName } } } ... on InventoryStyle { variations { __typename totalCount nodes { __typename md5 psName } } } } } } ... on InventoryFamily { styles { __typename totalCount nodes { __typename id } } } } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "34651060d702be388c852c549f2f3d5f");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetFamilyVariationAssets query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssetsQuery : global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult> _operationExecutor;
        /// <summary>
        /// Formats $input (FamilyInput).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _familyInputFormatter;
        /// <summary>
        /// Formats $variationPagination (PaginationInput).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _paginationInputFormatter;
        /// <summary>
        /// Formats $styleFilterInput, whose schema type is StyleInput.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _styleInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetFamilyVariationAssetsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _familyInputFormatter = serializerResolver.GetInputValueFormatter("FamilyInput");
            _paginationInputFormatter = serializerResolver.GetInputValueFormatter("PaginationInput");
            _styleInputFormatter = serializerResolver.GetInputValueFormatter("StyleInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetFamilyVariationAssetsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Same variables as GetFamilyFontVariations, sent with a different document and result
        /// type.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>> ExecuteAsync(FamilyInput input, StyleInput styleFilterInput, PaginationInput variationPagination, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input, styleFilterInput, variationPagination);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsResult>> Watch(FamilyInput input, StyleInput styleFilterInput, PaginationInput variationPagination, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input, styleFilterInput, variationPagination);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Three keys, each equal to its $name in Body; a null argument becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(FamilyInput input, StyleInput styleFilterInput, PaginationInput variationPagination)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            variables.Add("styleFilterInput", FormatStyleFilterInput(styleFilterInput));
            variables.Add("variationPagination", FormatVariationPagination(variationPagination));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetFamilyVariationAssetsQueryDocument.Instance.Hash.Value,
                name: "GetFamilyVariationAssets",
                document: GetFamilyVariationAssetsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through; otherwise the FamilyInput formatter is used.
        /// </summary>
        private object? FormatInput(FamilyInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _familyInputFormatter.Format(value);
        }

        /// <summary>
        /// Null passes through; otherwise the StyleInput formatter is used.
        /// </summary>
        private object? FormatStyleFilterInput(StyleInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _styleInputFormatter.Format(value);
        }

        /// <summary>
        /// Null passes through; otherwise the PaginationInput formatter is used.
        /// </summary>
        private object? FormatVariationPagination(PaginationInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _paginationInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass the Format methods and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetFamilyVariationAssets document: <c>query GetFamilyVariationAssets($input: FamilyInput!, $styleFilterInput: StyleInput!, $variationPagination: PaginationInput!) { getFamilies(input: $input, styleFilterInput: $styleFilterInput, variation…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFamilyVariationAssetsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetFamilyVariationAssetsQueryDocument()
        {
        }

        public static GetFamilyVariationAssetsQueryDocument Instance { get; } = new GetFamilyVariationAssetsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Assets are requested only for ImportedDesktopVariation under ImportedStyle. The
        /// InventoryFamily branch asks for styles with __typename alone, so its nodes carry no data
        /// fields.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetFamilyVariationAssets($input: FamilyInput!, $styleFilterInput: StyleInput!, $variationPagination: PaginationInput!) { getFamilies(input: $input, styleFilterInput: $styleFilterInput, variationPagination: $variationPagination) { __typename totalCount pageInfo { __typename pageNum pageSize hasNextPage } nodes { __typename ... on ImportedFamily { id name styles { __typename totalCount nodes { __typename ... on ImportedStyle { id name variations { __typename totalCount nodes { __typename ... on ImportedDesktopVariation { md5 psName name assets { __typename id name accessIds assetType } } } } } } } } ... on InventoryFamily { id name styles { __typename totalCount nodes { __typename } } } } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "6ca1ab57e7125259039e214e245eebcc");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetFontBridgeDownloadUrls query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrlsQuery : global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult> _operationExecutor;
        /// <summary>
        /// Formats the non-null $isActive (Boolean!).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter;
        /// <summary>
        /// Formats $first (Int!).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;
        /// <summary>
        /// Formats $after and each element of $md5s.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetFontBridgeDownloadUrlsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetFontBridgeDownloadUrlsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// first and isActive are plain value types because Body declares them Int! and Boolean!;
        /// after and md5s are nullable to match String and [String].
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>> ExecuteAsync(int first, string? after, bool isActive, IReadOnlyList<string>? md5s, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(first, after, isActive, md5s);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsResult>> Watch(int first, string? after, bool isActive, IReadOnlyList<string>? md5s, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(first, after, isActive, md5s);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Four keys, each equal to its $name in Body. Null after or md5s values still produce
        /// entries, with null values.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(int first, string? after, bool isActive, IReadOnlyList<string>? md5s)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("first", FormatFirst(first));
            variables.Add("after", FormatAfter(after));
            variables.Add("isActive", FormatIsActive(isActive));
            variables.Add("md5s", FormatMd5s(md5s));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetFontBridgeDownloadUrlsQueryDocument.Instance.Hash.Value,
                name: "GetFontBridgeDownloadUrls",
                document: GetFontBridgeDownloadUrlsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// No null branch: an int cannot be null, so the value always goes through the Int
        /// formatter.
        /// </summary>
        private object? FormatFirst(int value)
        {
            return _intFormatter.Format(value);
        }

        /// <summary>
        /// A null after, as on the first page, is sent as null.
        /// </summary>
        private object? FormatAfter(string? value)
        {
            if (value is null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// No null branch: a bool always has a value, matching Boolean!.
        /// </summary>
        private object? FormatIsActive(bool value)
        {
            return _booleanFormatter.Format(value);
        }

        /// <summary>
        /// Null stays null, while an empty list becomes an empty list, so the two reach the server
        /// differently. For example, ["a", "b"] becomes a two-item list of formatted strings in the
        /// same order.
        /// </summary>
        private object? FormatMd5s(IReadOnlyList<string>? value)
        {
            if (value is null)
            {
                // Returns null rather than an empty list, so a missing list is not turned into [].
                return null;
            }

            var list = new global::System.Collections.Generic.List<object?>();
            // Elements are formatted one by one, in input order.
            foreach (var element in value)
            {
                list.Add(_stringFormatter.Format(element));
            }

            return list;
        }

        /// <summary>
        /// Values bypass the Format methods and must already be formatted; first and isActive must
        /// be present, since Body declares them non-null.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetFontBridgeDownloadUrls document: <c>query GetFontBridgeDownloadUrls($first: Int!, $after: String, $isActive: Boolean!, $md5s: [String]) { getSyncedVariations(first: $first, after: $after, isActive: $isActive, md5s: $md5s) { __typename n…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFontBridgeDownloadUrlsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetFontBridgeDownloadUrlsQueryDocument()
        {
        }

        public static GetFontBridgeDownloadUrlsQueryDocument Instance { get; } = new GetFontBridgeDownloadUrlsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// signedUrl is selected only on InventoryDesktopVariation; other variation types return
        /// md5 alone. Paging follows the cursor pattern: pass pageInfo.endCursor as after for the
        /// next page while hasNextPage is true.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetFontBridgeDownloadUrls($first: Int!, $after: String, $isActive: Boolean!, $md5s: [String]) { getSyncedVariations(first: $first, after: $after, isActive: $isActive, md5s: $md5s) { __typename nodes { __typename md5 ... on InventoryDesktopVariation { signedUrl } } pageInfo { __typename hasNextPage endCursor } totalCount } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "a58d3d31046f2cf2b7ef7534809355f3");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetFontDifference query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontDifferenceQuery : global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "FontDifferenceInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _fontDifferenceInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetFontDifferenceQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _fontDifferenceInputFormatter = serializerResolver.GetInputValueFormatter("FontDifferenceInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetFontDifferenceQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call; actions run after the input is formatted.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>> ExecuteAsync(FontDifferenceInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontDifferenceResult>> Watch(FontDifferenceInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(FontDifferenceInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetFontDifferenceQueryDocument.Instance.Hash.Value,
                name: "GetFontDifference",
                document: GetFontDifferenceQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(FontDifferenceInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _fontDifferenceInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetFontDifference document: <c>query GetFontDifference($input: FontDifferenceInput!) { FontDifference: getFontDifference(input: $input) { __typename severity fromMd5 toMd5 changes { __typename changeType category field } } }</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFontDifferenceQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetFontDifferenceQueryDocument()
        {
        }

        public static GetFontDifferenceQueryDocument Instance { get; } = new GetFontDifferenceQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// The field is aliased, so the result arrives under "FontDifference", not
        /// "getFontDifference". Renaming the alias changes the response key.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetFontDifference($input: FontDifferenceInput!) { FontDifference: getFontDifference(input: $input) { __typename severity fromMd5 toMd5 changes { __typename changeType category field } } }"u8;

        /// <summary>
        /// Request id for this Body; an alias change alters Body too, so both must move together.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "fe49c7cbd5b3d768043d23d606fc7707");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetFontProjectAllStyles query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStylesQuery : global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "GetAssetInput", the same type GetFontProjectDetails
        /// uses.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _getAssetInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetFontProjectAllStylesQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _getAssetInputFormatter = serializerResolver.GetInputValueFormatter("GetAssetInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetFontProjectAllStylesQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call; actions run in the order they were added.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>> ExecuteAsync(GetAssetInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesResult>> Watch(GetAssetInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(GetAssetInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetFontProjectAllStylesQueryDocument.Instance.Hash.Value,
                name: "GetFontProjectAllStyles",
                document: GetFontProjectAllStylesQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(GetAssetInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _getAssetInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetFontProjectAllStyles document: <c>query GetFontProjectAllStyles($input: GetAssetInput!) { getAsset(input: $input) { __typename ... on FontProject { id name families { __typename totalCount pageInfo { __typename pageNum pageSize hasNex…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFontProjectAllStylesQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetFontProjectAllStylesQueryDocument()
        {
        }

        public static GetFontProjectAllStylesQueryDocument Instance { get; } = new GetFontProjectAllStylesQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Data is selected only "... on FontProject"; any other asset type comes back with
        /// __typename alone. Inventory variations add fields (variationIdentifier, versionSequence)
        /// that imported ones lack, and only imported ones carry importScope.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetFontProjectAllStyles($input: GetAssetInput!) { getAsset(input: $input) { __typename ... on FontProject { id name families { __typename totalCount pageInfo { __typename pageNum pageSize hasNextPage } nodes { __typename ... on ImportedFamily { id name foundry { __typename name } styles { __typename totalCount nodes { __typename ... on ImportedStyle { id name accessRequestStatus { __typename accesses isAccessRequested } classification { __typename weight stretch style } variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate activatedStatus { __typename activationState } isUnavailable importScope } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence activatedStatus { __typename activationState } isUnavailable } } } } ... on InventoryStyle { id name classification { __typename weight stretch style } variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate activatedStatus { __typename activationState } isUnavailable importScope } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence activatedStatus { __typename activationState } isUnavailable } } } } } } } ... on InventoryFamily { id name foundry { __typename name } styles { __typename totalCount nodes { __typename ... on ImportedStyle { id name accessRequestStatus { __typename accesses isAccessRequested } classification { __typename weight stretch style } variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate activatedStatus { __typename activationState } isUnavailable importScope } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence activatedStatus { __typename activationState } isUnavailable } } } } ... on InventoryStyle { id name classification { __typename weight stretch style } variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate activatedStatus { __typename activationState } isUnavailable importScope } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence activatedStatus { __typename activationState } isUnavailable } } } } } } } } } } } }"u8;

        /// <summary>
        /// Request id for this long Body; any edit to it needs a matching hash.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "487de99ee7947f6c41382b053c5e1c42");

        /// <summary>
        /// Decodes the whole Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetFontProjectDetails query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetailsQuery : global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "GetAssetInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _getAssetInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetFontProjectDetailsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _getAssetInputFormatter = serializerResolver.GetInputValueFormatter("GetAssetInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetFontProjectDetailsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call; actions run in the order they were added.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>> ExecuteAsync(GetAssetInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsResult>> Watch(GetAssetInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(GetAssetInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetFontProjectDetailsQueryDocument.Instance.Hash.Value,
                name: "GetFontProjectDetails",
                document: GetFontProjectDetailsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(GetAssetInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _getAssetInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetFontProjectDetails document: <c>query GetFontProjectDetails($input: GetAssetInput!) { getAsset(input: $input) { __typename accessIds assetType createdBy { __typename id user { __typename firstName lastName } } id name settings { __t…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetFontProjectDetailsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetFontProjectDetailsQueryDocument()
        {
        }

        public static GetFontProjectDetailsQueryDocument Instance { get; } = new GetFontProjectDetailsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Unlike GetFontProjectAllStyles, this selects fields on getAsset directly, with no type
        /// condition, so they apply to whatever asset type is returned.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetFontProjectDetails($input: GetAssetInput!) { getAsset(input: $input) { __typename accessIds assetType createdBy { __typename id user { __typename firstName lastName } } id name settings { __typename status autoActivateFontsForMembers allowFontAdditionsByCollaborators allowFontImportsByCollaborators allowFontDownloadsByCollaborators enableProjectLevelImportedFonts expiryDate publishedAt archivedAt } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "64b6d91dbde593c43781bf34001b784b");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetProfileData query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileDataQuery : global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult> _operationExecutor;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetProfileDataQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetProfileDataResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetProfileDataQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Takes no arguments, since Body declares no variables.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest();
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>> Watch(global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest();
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// With no variables, an empty dictionary is passed rather than null, so configure actions
        /// always get a request with a variables dictionary.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest()
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetProfileDataQueryDocument.Instance.Hash.Value,
                name: "GetProfileData",
                document: GetProfileDataQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Any variables given here are sent as they are, although Body declares none.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetProfileData document: <c>query GetProfileData { getProfile { __typename id isActive byofEulaAccepted user { __typename email firstName id lastName jobTitle onboardingRequired } tempUserExpiryDate role { __typename name id per…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetProfileDataQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetProfileDataQueryDocument()
        {
        }

        public static GetProfileDataQueryDocument Instance { get; } = new GetProfileDataQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// One round trip returns the profile, role, customer entitlement and settings, teams and
        /// notification preferences together.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetProfileData { getProfile { __typename id isActive byofEulaAccepted user { __typename email firstName id lastName jobTitle onboardingRequired } tempUserExpiryDate role { __typename name id permissions { __typename id } permissionGroups { __typename name } } customer { __typename id name entitlement { __typename seatsAvailable allowImportedFonts isLicenseManagementEnabled allowDownload allowWebFontAccess pageViewLimit webImpressionLimit allowSelfHostingKits isAISearchEnabled isWhatTheFontEnabled isFontBridgeEnabled fontBridgeSeatCount } settings { __typename allowFontFormatSelectionInFontList isProjectManagementEnabled isSSOEnabled shareIntentForProduction markUnmarkFontsAsProduction } isTrial productType customLogoUrl displayName customLogoUploadedAt } teams { __typename id } preference { __typename appPreference notificationPreferences { __typename rows { __typename categoryName channels { __typename applicable channel state } preferenceCode subCategoryName subToggles { __typename eventCode state triggerCode } whatsIncluded } } } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "0434f2aeb7bf5223f626e96031449f42");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetProjectByDocumentId query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectByDocumentIdQuery : global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult> _operationExecutor;
        /// <summary>
        /// The "String" formatter, used for $documentId.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetProjectByDocumentIdQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetProjectByDocumentIdQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// documentId is nullable, matching the nullable $documentId String in Body.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>> ExecuteAsync(string? documentId, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(documentId);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult>> Watch(string? documentId, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(documentId);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "documentId" entry is always present, with a null value when no id is given.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(string? documentId)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("documentId", FormatDocumentId(documentId));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetProjectByDocumentIdQueryDocument.Instance.Hash.Value,
                name: "GetProjectByDocumentId",
                document: GetProjectByDocumentIdQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null is sent as null; other strings go through the String formatter.
        /// </summary>
        private object? FormatDocumentId(string? value)
        {
            if (value is null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatDocumentId and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetProjectByDocumentId document: <c>query GetProjectByDocumentId($documentId: String) { getProjectByDocumentId(documentId: $documentId) { __typename id documentId documentName project { __typename id name } } }</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetProjectByDocumentIdQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetProjectByDocumentIdQueryDocument()
        {
        }

        public static GetProjectByDocumentIdQueryDocument Instance { get; } = new GetProjectByDocumentIdQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Returns the document record together with its project id and name.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetProjectByDocumentId($documentId: String) { getProjectByDocumentId(documentId: $documentId) { __typename id documentId documentName project { __typename id name } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "6fff3bca769a6cede295990ec02d7f41");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetProjectManagementStatus query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatusQuery : global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult> _operationExecutor;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetProjectManagementStatusQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetProjectManagementStatusQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// No arguments, since Body declares no variables.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest();
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult>> Watch(global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest();
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// An empty dictionary, not null, so every request carries a variables dictionary.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest()
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetProjectManagementStatusQueryDocument.Instance.Hash.Value,
                name: "GetProjectManagementStatus",
                document: GetProjectManagementStatusQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Variables given here are sent as they are, although Body declares none.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetProjectManagementStatus document: <c>query GetProjectManagementStatus { getProfile { __typename id role { __typename permissions { __typename id } } customer { __typename settings { __typename isProjectManagementEnabled } } } }</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetProjectManagementStatusQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetProjectManagementStatusQueryDocument()
        {
        }

        public static GetProjectManagementStatusQueryDocument Instance { get; } = new GetProjectManagementStatusQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Reads the same getProfile field as GetProfileData but asks only for permission ids and
        /// the project-management flag.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetProjectManagementStatus { getProfile { __typename id role { __typename permissions { __typename id } } customer { __typename settings { __typename isProjectManagementEnabled } } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "c017e5993754c5c7805624a594c5aa14");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetSimilarFonts query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFontsQuery : global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "GetVariationInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _getVariationInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetSimilarFontsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _getVariationInputFormatter = serializerResolver.GetInputValueFormatter("GetVariationInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetSimilarFontsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call; actions run in the order they were added.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>> ExecuteAsync(GetVariationInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSimilarFontsResult>> Watch(GetVariationInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(GetVariationInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetSimilarFontsQueryDocument.Instance.Hash.Value,
                name: "GetSimilarFonts",
                document: GetSimilarFontsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(GetVariationInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _getVariationInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetSimilarFonts document: <c>query GetSimilarFonts($input: GetVariationInput!) { getSimilarFonts(input: $input) { __typename nodes { __typename ... on InventoryDesktopVariation { id md5 name psName version format typographyFamily…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSimilarFontsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetSimilarFontsQueryDocument()
        {
        }

        public static GetSimilarFontsQueryDocument Instance { get; } = new GetSimilarFontsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Desktop and web variations select the same scalar fields. Only the desktop branch
        /// resolves style and family names; the web branch's style carries __typename alone.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetSimilarFonts($input: GetVariationInput!) { getSimilarFonts(input: $input) { __typename nodes { __typename ... on InventoryDesktopVariation { id md5 name psName version format typographyFamilyName typographicSubFamilyName userAccess { __typename accesses } style { __typename ... on InventoryStyle { id name family { __typename ... on InventoryFamily { name } } } } } ... on InventoryWebVariation { id md5 name psName version format typographyFamilyName typographicSubFamilyName userAccess { __typename accesses } style { __typename } } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "2d2c7ad53a2205165bbb2a5229cc0172");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetSyncedVariations query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsQuery : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult> _operationExecutor;
        /// <summary>
        /// Formats $isActive, which is nullable here (Boolean).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter;
        /// <summary>
        /// Formats $first (Int!).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter;
        /// <summary>
        /// Formats $after and each element of $md5s.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetSyncedVariationsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetSyncedVariationsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// isActive is bool? here because Body declares Boolean without "!".
        /// GetFontBridgeDownloadUrls queries the same field with Boolean! and a plain bool.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>> ExecuteAsync(int first, string? after, bool? isActive, IReadOnlyList<string>? md5s, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(first, after, isActive, md5s);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsResult>> Watch(int first, string? after, bool? isActive, IReadOnlyList<string>? md5s, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(first, after, isActive, md5s);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Four keys, each equal to its $name in Body. Nullable arguments still produce entries,
        /// with null values.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(int first, string? after, bool? isActive, IReadOnlyList<string>? md5s)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("first", FormatFirst(first));
            variables.Add("after", FormatAfter(after));
            variables.Add("isActive", FormatIsActive(isActive));
            variables.Add("md5s", FormatMd5s(md5s));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetSyncedVariationsQueryDocument.Instance.Hash.Value,
                name: "GetSyncedVariations",
                document: GetSyncedVariationsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// An int is never null, so it always goes through the Int formatter.
        /// </summary>
        private object? FormatFirst(int value)
        {
            return _intFormatter.Format(value);
        }

        /// <summary>
        /// A null after, as on the first page, is sent as null.
        /// </summary>
        private object? FormatAfter(string? value)
        {
            if (value is null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// A null isActive is sent as null, not false.
        /// </summary>
        private object? FormatIsActive(bool? value)
        {
            if (value is null)
            {
                return value;
            }

            // A non-null bool? boxes to a plain bool, so the formatter receives the same type as
            // in the non-nullable case.
            return _booleanFormatter.Format(value);
        }

        /// <summary>
        /// Null stays null and an empty list stays empty, so the two reach the server differently.
        /// For example, ["a"] becomes a one-item list of formatted strings.
        /// </summary>
        private object? FormatMd5s(IReadOnlyList<string>? value)
        {
            if (value is null)
            {
                return null;
            }

            var list = new global::System.Collections.Generic.List<object?>();
            // Elements are formatted one by one, in input order.
            foreach (var element in value)
            {
                list.Add(_stringFormatter.Format(element));
            }

            return list;
        }

        /// <summary>
        /// Values bypass the Format methods and must already be formatted; first must be present,
        /// since Body declares Int!.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetSyncedVariations document: <c>query GetSyncedVariations($first: Int!, $after: String, $isActive: Boolean, $md5s: [String]) { getSyncedVariations(first: $first, after: $after, isActive: $isActive, md5s: $md5s) { __typename nodes { …</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetSyncedVariationsQueryDocument()
        {
        }

        public static GetSyncedVariationsQueryDocument Instance { get; } = new GetSyncedVariationsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Activation status is selected separately under each variation type; nodes of any other
        /// type return md5 alone. Paging follows the cursor pattern, passing pageInfo.endCursor as
        /// the next after.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetSyncedVariations($first: Int!, $after: String, $isActive: Boolean, $md5s: [String]) { getSyncedVariations(first: $first, after: $after, isActive: $isActive, md5s: $md5s) { __typename nodes { __typename md5 ... on ImportedDesktopVariation { activatedStatus { __typename activationState activatedOn deactivatedOn } } ... on InventoryDesktopVariation { activatedStatus { __typename activationState activatedOn deactivatedOn } } } pageInfo { __typename hasNextPage endCursor } totalCount } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "2ffa77a91a0a488281729952aa857e0a");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetSyncedVariationsForThinClientWithCursor query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursorQuery : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery
    {
        /// <summary>
        /// The executor this query sends through.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "SyncedVariationsWithCursorInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _syncedVariationsWithCursorInputFormatter;
        /// <summary>
        /// Actions applied to each request before sending; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetSyncedVariationsForThinClientWithCursorQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _syncedVariationsWithCursorInputFormatter = serializerResolver.GetInputValueFormatter("SyncedVariationsWithCursorInput");
        }

        /// <summary>
        /// Reports the result type to code that sees this object only as an
        /// IOperationRequestFactory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult);

        /// <summary>
        /// The cursor travels inside the input object rather than as a separate variable.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult>> ExecuteAsync(SyncedVariationsWithCursorInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult>> Watch(SyncedVariationsWithCursorInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(SyncedVariationsWithCursorInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetSyncedVariationsForThinClientWithCursorQueryDocument.Instance.Hash.Value,
                name: "GetSyncedVariationsForThinClientWithCursor",
                document: GetSyncedVariationsForThinClientWithCursorQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(SyncedVariationsWithCursorInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _syncedVariationsWithCursorInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetSyncedVariationsForThinClientWithCursor document: <c>query GetSyncedVariationsForThinClientWithCursor($input: SyncedVariationsWithCursorInput!) { getSyncedVariationsWithCursor(input: $input) { __typename totalCount pageInfo { __typename hasNextPage afte…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsForThinClientWithCursorQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetSyncedVariationsForThinClientWithCursorQueryDocument()
        {
        }

        public static GetSyncedVariationsForThinClientWithCursorQueryDocument Instance { get; } = new GetSyncedVariationsForThinClientWithCursorQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// "after" appears twice: pageInfo.after belongs to the page, and syncStatus.after to each
        /// node. Ids are selected only for the two desktop variation types.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetSyncedVariationsForThinClientWithCursor($input: SyncedVariationsWithCursorInput!) { getSyncedVariationsWithCursor(input: $input) { __typename totalCount pageInfo { __typename hasNextPage after } nodes { __typename md5 syncStatus { __typename syncedState after } ... on ImportedDesktopVariation { id } ... on InventoryDesktopVariation { id } } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "b24f0b8d4befa817d3e15c4dbd48da40");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetSyncedVariationsWithCursor query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursorQuery : global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery
    {
        /// <summary>
        /// The executor this query sends through.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult> _operationExecutor;
        /// <summary>
        /// Formats the nullable $absoluteUrl.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter;
        /// <summary>
        /// One formatter serves both $languagesPageInfo and $categoriesPageInfo, since both are
        /// PageInfoInput.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _pageInfoInputFormatter;
        /// <summary>
        /// Formats $styleFilterInput, whose schema type here is StyleFilterInput.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _styleFilterInputFormatter;
        /// <summary>
        /// Formats $input (SyncedVariationsWithCursorInput).
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _syncedVariationsWithCursorInputFormatter;
        /// <summary>
        /// Actions applied to each request before sending; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetSyncedVariationsWithCursorQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            // Four formatters, resolved by schema type name; two of them cover the five variables
            // between them.
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _pageInfoInputFormatter = serializerResolver.GetInputValueFormatter("PageInfoInput");
            _styleFilterInputFormatter = serializerResolver.GetInputValueFormatter("StyleFilterInput");
            _syncedVariationsWithCursorInputFormatter = serializerResolver.GetInputValueFormatter("SyncedVariationsWithCursorInput");
        }

        /// <summary>
        /// Reports the result type to code that sees this object only as an
        /// IOperationRequestFactory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult);

        /// <summary>
        /// Of the five variables, only absoluteUrl is nullable in Body; the other four are declared
        /// non-null.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult>> ExecuteAsync(SyncedVariationsWithCursorInput input, StyleFilterInput styleFilterInput, PageInfoInput languagesPageInfo, bool? absoluteUrl, PageInfoInput categoriesPageInfo, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input, styleFilterInput, languagesPageInfo, absoluteUrl, categoriesPageInfo);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult>> Watch(SyncedVariationsWithCursorInput input, StyleFilterInput styleFilterInput, PageInfoInput languagesPageInfo, bool? absoluteUrl, PageInfoInput categoriesPageInfo, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input, styleFilterInput, languagesPageInfo, absoluteUrl, categoriesPageInfo);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Five keys, each equal to its $name in Body. The two page-info arguments are distinct
        /// variables that share a formatter.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(SyncedVariationsWithCursorInput input, StyleFilterInput styleFilterInput, PageInfoInput languagesPageInfo, bool? absoluteUrl, PageInfoInput categoriesPageInfo)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            variables.Add("styleFilterInput", FormatStyleFilterInput(styleFilterInput));
            // Language and category paging are independent, so each takes its own PageInfoInput.
            variables.Add("languagesPageInfo", FormatLanguagesPageInfo(languagesPageInfo));
            variables.Add("absoluteUrl", FormatAbsoluteUrl(absoluteUrl));
            variables.Add("categoriesPageInfo", FormatCategoriesPageInfo(categoriesPageInfo));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetSyncedVariationsWithCursorQueryDocument.Instance.Hash.Value,
                name: "GetSyncedVariationsWithCursor",
                document: GetSyncedVariationsWithCursorQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through; otherwise the SyncedVariationsWithCursorInput formatter is used.
        /// </summary>
        private object? FormatInput(SyncedVariationsWithCursorInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _syncedVariationsWithCursorInputFormatter.Format(value);
        }

        /// <summary>
        /// Null passes through; otherwise the StyleFilterInput formatter is used.
        /// </summary>
        private object? FormatStyleFilterInput(StyleFilterInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _styleFilterInputFormatter.Format(value);
        }

        /// <summary>
        /// Null passes through; otherwise the shared PageInfoInput formatter is used.
        /// </summary>
        private object? FormatLanguagesPageInfo(PageInfoInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _pageInfoInputFormatter.Format(value);
        }

        /// <summary>
        /// A null absoluteUrl is sent as null, not false. A non-null value boxes to a plain bool
        /// for the formatter.
        /// </summary>
        private object? FormatAbsoluteUrl(bool? value)
        {
            if (value is null)
            {
                return value;
            }

            return _booleanFormatter.Format(value);
        }

        /// <summary>
        /// Uses the same PageInfoInput formatter as FormatLanguagesPageInfo.
        /// </summary>
        private object? FormatCategoriesPageInfo(PageInfoInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _pageInfoInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass the Format methods and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetSyncedVariationsWithCursor document: <c>query GetSyncedVariationsWithCursor($input: SyncedVariationsWithCursorInput!, $styleFilterInput: StyleFilterInput!, $languagesPageInfo: PageInfoInput!, $absoluteUrl: Boolean, $categoriesPageInfo: Page…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsWithCursorQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetSyncedVariationsWithCursorQueryDocument()
        {
        }

        public static GetSyncedVariationsWithCursorQueryDocument Instance { get; } = new GetSyncedVariationsWithCursorQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Families and styles are selected per concrete type, and only InventoryStyle adds sortKey
        /// and isDefault. Variation-level ids come from the two desktop fragments, and only the
        /// inventory one adds isCustom.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetSyncedVariationsWithCursor($input: SyncedVariationsWithCursorInput!, $styleFilterInput: StyleFilterInput!, $languagesPageInfo: PageInfoInput!, $absoluteUrl: Boolean, $categoriesPageInfo: PageInfoInput!) { getSyncedVariationsWithCursor(input: $input, styleFilterInput: $styleFilterInput, languagesPageInfo: $languagesPageInfo, absoluteUrl: $absoluteUrl, categoriesPageInfo: $categoriesPageInfo) { __typename totalCount pageInfo { __typename hasNextPage pageSize after } nodes { __typename syncStatus { __typename syncedOn syncedState unSyncedOn after } md5 psName fileName format globalCustomerId isDeleted family { __typename nodes { __typename ... on ImportedFamily { id name url styles { __typename nodes { __typename ... on InventoryStyle { id name url sortKey isDefault categories classification { __typename stretch weight style } visualProperties { __typename width xHeight weight slant contrast } } ... on ImportedStyle { id name url categories classification { __typename stretch weight style } visualProperties { __typename width xHeight weight slant contrast } } } } } ... on InventoryFamily { id name url foundry { __typename name } styles { __typename nodes { __typename ... on InventoryStyle { id name url sortKey isDefault categories classification { __typename stretch weight style } visualProperties { __typename width xHeight weight slant contrast } } ... on ImportedStyle { id name url categories classification { __typename stretch weight style } visualProperties { __typename width xHeight weight slant contrast } } } } } } } ... on InventoryDesktopVariation { id isCustom supportedLanguages { __typename nodes } } ... on ImportedDesktopVariation { id supportedLanguages { __typename nodes } } } } }"u8;

        /// <summary>
        /// Request id for this long Body; any edit needs a matching hash.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "92a9c3635bbf765627d44cd8120b0e91");

        /// <summary>
        /// Decodes the whole Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetUserAssets query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssetsQuery : global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "GetAssetsInput", plural, unlike the GetAssetInput of
        /// the project queries.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _getAssetsInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetUserAssetsQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _getAssetsInputFormatter = serializerResolver.GetInputValueFormatter("GetAssetsInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetUserAssetsQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call; actions run in the order they were added.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>> ExecuteAsync(GetAssetsInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserAssetsResult>> Watch(GetAssetsInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(GetAssetsInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetUserAssetsQueryDocument.Instance.Hash.Value,
                name: "GetUserAssets",
                document: GetUserAssetsQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(GetAssetsInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _getAssetsInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetUserAssets document: <c>query GetUserAssets($input: GetAssetsInput!) { getAssets(input: $input) { __typename totalCount nodes { __typename id name assetType } pageInfo { __typename pageNum pageSize hasNextPage } } }</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetUserAssetsQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetUserAssetsQueryDocument()
        {
        }

        public static GetUserAssetsQueryDocument Instance { get; } = new GetUserAssetsQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Paging is by page number (pageNum, pageSize, hasNextPage), not by cursor.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetUserAssets($input: GetAssetsInput!) { getAssets(input: $input) { __typename totalCount nodes { __typename id name assetType } pageInfo { __typename pageNum pageSize hasNextPage } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "4982f2890e944d47fbd2561680552cf9");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetUserFontList query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontListQuery : global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "GetMyLibraryFamiliesInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _getMyLibraryFamiliesInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetUserFontListQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _getMyLibraryFamiliesInputFormatter = serializerResolver.GetInputValueFormatter("GetMyLibraryFamiliesInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetUserFontListResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetUserFontListQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// One new request per call; actions run in the order they were added.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>> ExecuteAsync(GetMyLibraryFamiliesInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetUserFontListResult>> Watch(GetMyLibraryFamiliesInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(GetMyLibraryFamiliesInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetUserFontListQueryDocument.Instance.Hash.Value,
                name: "GetUserFontList",
                document: GetUserFontListQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(GetMyLibraryFamiliesInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _getMyLibraryFamiliesInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetUserFontList document: <c>query GetUserFontList($input: GetMyLibraryFamiliesInput!) { getStylesOfAllFontLists(input: $input) { __typename styles { __typename totalCount nodes { __typename variations { __typename nodes { __type…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetUserFontListQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetUserFontListQueryDocument()
        {
        }

        public static GetUserFontListQueryDocument Instance { get; } = new GetUserFontListQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Style ids come only from the ImportedStyle and InventoryStyle fragments, and variation
        /// md5 and psName only from the two desktop fragments.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetUserFontList($input: GetMyLibraryFamiliesInput!) { getStylesOfAllFontLists(input: $input) { __typename styles { __typename totalCount nodes { __typename variations { __typename nodes { __typename ... on ImportedDesktopVariation { md5 psName } ... on InventoryDesktopVariation { md5 psName } } } ... on ImportedStyle { id } ... on InventoryStyle { id } } pageInfo { __typename hasNextPage pageSize pageNum } } } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "ab40cd5d4a4cb6af3619a32fca985eb9");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the GetVariationsMetaData query: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaDataQuery : global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "FamilyInput", the same type the GetFamily queries use
        /// for $input.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _familyInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public GetVariationsMetaDataQuery(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _familyInputFormatter = serializerResolver.GetInputValueFormatter("FamilyInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (GetVariationsMetaDataQuery)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Takes only the family input; unlike the GetFamily queries, there are no style filter or
        /// pagination variables.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>> ExecuteAsync(FamilyInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataResult>> Watch(FamilyInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(FamilyInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: GetVariationsMetaDataQueryDocument.Instance.Hash.Value,
                name: "GetVariationsMetaData",
                document: GetVariationsMetaDataQueryDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through; otherwise the FamilyInput formatter is used.
        /// </summary>
        private object? FormatInput(FamilyInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _familyInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The GetVariationsMetaData document: <c>query GetVariationsMetaData($input: FamilyInput!) { getFamilies(input: $input) { __typename nodes { __typename ... on ImportedFamily { id name styles { __typename nodes { __typename ... on ImportedSty…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetVariationsMetaDataQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private GetVariationsMetaDataQueryDocument()
        {
        }

        public static GetVariationsMetaDataQueryDocument Instance { get; } = new GetVariationsMetaDataQueryDocument();

        /// <summary>
        /// Matches the "query" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        /// <summary>
        /// Paging info and totals are selected at family, style and variation level. Only the
        /// ImportedFamily branch asks for value1, value2 and value3, and only ImportedStyle asks
        /// for accessRequestStatus.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "query GetVariationsMetaData($input: FamilyInput!) { getFamilies(input: $input) { __typename nodes { __typename ... on ImportedFamily { id name styles { __typename nodes { __typename ... on ImportedStyle { classification { __typename weight stretch style } id name isVariable accessRequestStatus { __typename accesses isAccessRequested } variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate isUnavailable } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence isUnavailable } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } } ... on InventoryStyle { classification { __typename weight stretch style } id name isVariable variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate isUnavailable } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence isUnavailable } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } value1 value2 value3 } ... on InventoryFamily { id name foundry { __typename name } styles { __typename nodes { __typename ... on ImportedStyle { classification { __typename weight stretch style } id name isVariable accessRequestStatus { __typename accesses isAccessRequested } variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate isUnavailable } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence isUnavailable } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } } ... on InventoryStyle { classification { __typename weight stretch style } id name isVariable variations { __typename nodes { __typename ... on ImportedDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId channel expiryDate isUnavailable } ... on InventoryDesktopVariation { id pimId name md5 psName fontSenseId format version glyphCount variety upgradeNote materialNumber isCustom globalCustomerId typographicSubFamilyName typographyFamilyName channel expiryDate variationIdentifier versionSequence isUnavailable } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount } } } pageInfo { __typename pageNum pageSize hasNextPage } totalCount totalStyleCount totalVariationCount } }"u8;

        /// <summary>
        /// Request id for this long Body; any edit needs a matching hash.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "44c96f55aa4ff44b122604011ae00607");

        /// <summary>
        /// Decodes the whole Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the RequestFontAccess mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class RequestFontAccessMutation : global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "RequestFontAccessInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _requestFontAccessInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public RequestFontAccessMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _requestFontAccessInputFormatter = serializerResolver.GetInputValueFormatter("RequestFontAccessInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (RequestFontAccessMutation)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Each call builds and sends its own request, so calling it twice sends the mutation
        /// twice.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>> ExecuteAsync(RequestFontAccessInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IRequestFontAccessResult>> Watch(RequestFontAccessInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(RequestFontAccessInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: RequestFontAccessMutationDocument.Instance.Hash.Value,
                name: "RequestFontAccess",
                document: RequestFontAccessMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(RequestFontAccessInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _requestFontAccessInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The RequestFontAccess document: <c>mutation RequestFontAccess($input: RequestFontAccessInput!) { requestFontAccess(input: $input) { __typename errors { __typename code field message } failureCount results { __typename error status styl…</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class RequestFontAccessMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private RequestFontAccessMutationDocument()
        {
        }

        public static RequestFontAccessMutationDocument Instance { get; } = new RequestFontAccessMutationDocument();

        /// <summary>
        /// Matches the "mutation" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Reports per-style results alongside success and failure counts, so a request can partly
        /// succeed. Read results and errors as well as success.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation RequestFontAccess($input: RequestFontAccessInput!) { requestFontAccess(input: $input) { __typename errors { __typename code field message } failureCount results { __typename error status styleId success } success successCount } }"u8;

        /// <summary>
        /// Request id for this Body.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "bca794b8f083de9b91a0ab8c77d63dc8");

        /// <summary>
        /// Allocates a new string per call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Runs the SaveDocumentMetadata mutation: formats the variables, sends the document and returns the typed result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SaveDocumentMetadataMutation : global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation
    {
        /// <summary>
        /// Shared by all clones made through With.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult> _operationExecutor;
        /// <summary>
        /// Resolved by the schema type name "SaveDocumentMetadataInput".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _saveDocumentMetadataInputFormatter;
        /// <summary>
        /// Immutable action list; empty by default.
        /// </summary>
        private global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>> _configure =
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        public SaveDocumentMetadataMutation(
            global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Fails at construction for a null executor.
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
            _saveDocumentMetadataInputFormatter = serializerResolver.GetInputValueFormatter("SaveDocumentMetadataInput");
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult);

        /// <summary>
        /// Returns a configured copy; this instance keeps its actions.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            var clone = (SaveDocumentMetadataMutation)MemberwiseClone();
            // New array for the clone; the original's list is untouched.
            clone._configure = _configure.Add(configure ?? throw new global::System.ArgumentNullException(nameof(configure)));
            return clone;
        }

        /// <summary>
        /// The Uri is applied to each request from this copy.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation WithRequestUri(global::System.Uri requestUri)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithRequestUri(r, requestUri));

        /// <summary>
        /// The caller keeps ownership of the HttpClient.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient)
            => With(r => global::StrawberryShake.OperationRequestExtensions.WithHttpClient(r, httpClient));

        /// <summary>
        /// Each call sends the mutation again with a newly built request.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>> ExecuteAsync(SaveDocumentMetadataInput input, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            // ConfigureAwait(false) keeps the continuation off the caller's context.
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Actions run once, when Watch is called.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataResult>> Watch(SaveDocumentMetadataInput input, global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// The "input" key matches $input; a null input becomes a null entry.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(SaveDocumentMetadataInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", FormatInput(input));
            return CreateRequest(variables);
        }

        /// <summary>
        /// The document hash is the request id.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(global::System.Collections.Generic.IReadOnlyDictionary<string, object?>? variables)
        {
            return new global::StrawberryShake.OperationRequest(
                id: SaveDocumentMetadataMutationDocument.Instance.Hash.Value,
                name: "SaveDocumentMetadata",
                document: SaveDocumentMetadataMutationDocument.Instance,
                variables: variables);
        }

        /// <summary>
        /// Null passes through unformatted.
        /// </summary>
        private object? FormatInput(SaveDocumentMetadataInput? value)
        {
            if (value is null)
            {
                return value;
            }

            return _saveDocumentMetadataInputFormatter.Format(value);
        }

        /// <summary>
        /// Values bypass FormatInput and must already be formatted.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// The SaveDocumentMetadata document: <c>mutation SaveDocumentMetadata($input: SaveDocumentMetadataInput!) { saveDocumentMetadata(input: $input) { __typename success errors { __typename code field message } } }</c>
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class SaveDocumentMetadataMutationDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// Private, so Instance is the only document object.
        /// </summary>
        private SaveDocumentMetadataMutationDocument()
        {
        }

        public static SaveDocumentMetadataMutationDocument Instance { get; } = new SaveDocumentMetadataMutationDocument();

        /// <summary>
        /// Matches the "mutation" keyword opening Body.
        /// </summary>
        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Mutation;

        /// <summary>
        /// Returns only success and errors, with no saved data echoed back.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => "mutation SaveDocumentMetadata($input: SaveDocumentMetadataInput!) { saveDocumentMetadata(input: $input) { __typename success errors { __typename code field message } } }"u8;

        /// <summary>
        /// Request id for this Body; change the two together.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "bb7b7b2cc7c042c50c4d952a0472e7ae");

        /// <summary>
        /// Decodes Body on each call.
        /// </summary>
        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }
}

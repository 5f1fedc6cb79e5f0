/*
 * Types and request interfaces for five GraphQL mutations that activate or deactivate font
 * families, styles and variations, plus schema enums. A caller may chain With, WithRequestUri or
 * WithHttpClient on a mutation interface, then calls ExecuteAsync or Watch with that mutation's
 * input object. The answer is an IOperationResult over a root result interface. That root holds a
 * payload with an Errors list and a container of families or styles, each reached through a Nodes
 * list down to variations. Type names spell the path from the root, so each mutation has its own
 * parallel types even where the fields match.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Family-level status as selected by ActivateFamily. Every member is nullable, so a reader
    /// must check ActivationState for null, and ActivatedOn or DeactivatedOn with HasValue, before
    /// using the value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus
    {
        /// <summary>
        /// A plain string rather than one of the enums further down. The type enforces no fixed set
        /// of values, and comparisons are string comparisons.
        /// </summary>
        string? ActivationState { get; }

        /// <summary>
        /// DateTimeOffset keeps the offset the server sent, so two values for the same instant can
        /// format differently yet still compare equal.
        /// </summary>
        global::System.DateTimeOffset? ActivatedOn { get; }

        global::System.DateTimeOffset? DeactivatedOn { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Variation-level status in the ActivateFamily result exposes only ActivationState, with no
    /// timestamps, unlike the family-level status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Style node inside a family, extending the style node interface with the style Id and its
    /// Variations. Styles.Nodes lists are typed as that base interface, not as this one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle
        : global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes
    {
        /// <summary>
        /// Font style id
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Non-nullable, so every style node carries a variations object, though its Nodes list can
        /// still be empty.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations Variations { get; }
    }
    /// <summary>
    /// Wrapper for a style's variations that selects only the Nodes list, with no counts or paging
    /// fields at this level.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations
    {
        /// <summary>
        /// Elements are typed as the base variation node; the desktop variation interface adds Id,
        /// Md5 and status on top of it.
        /// </summary>
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }
    /// <summary>
    /// Desktop variation view. Id and Md5 are non-nullable strings, so both are present on every
    /// node of this type in a result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation
        : global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Font variation id
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Font variation md5
        /// </summary>
        string Md5 { get; }

        /// <summary>
        /// The status object is non-nullable, so only the ActivationState inside it needs a null
        /// check.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Wraps the style nodes of one family and is the middle step of the family, then Styles.Nodes,
    /// then Variations.Nodes traversal.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_Styles
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Family node view with its Id, status and styles. Families.Nodes is typed as the base family
    /// node interface that this one extends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily
        : global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes
    {
        /// <summary>
        /// Font family id
        /// </summary>
        string Id { get; }

        /// <summary>
        /// In this result, family status is the only level that selects ActivatedOn and
        /// DeactivatedOn.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        /// <summary>
        /// Non-nullable, so a family node always has a Styles object to descend into.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes_Styles Styles { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Container for the families returned by ActivateFamily, holding totals and the family nodes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Families
    {
        int TotalCount { get; }

        /// <summary>
        /// Unlike TotalCount, the style and variation totals are int?, so null stays distinct from
        /// 0. For example, coalescing with ?? 0 would report an absent TotalStyleCount as zero
        /// styles.
        /// </summary>
        int? TotalStyleCount { get; }

        int? TotalVariationCount { get; }

        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Error entry of the ActivateFamily payload, with Code, Field and Message all nullable. Each
    /// of the five mutations declares an error interface of this same shape with no common base, so
    /// code that handles errors from several mutations needs its own mapping.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily_Errors
    {
        string? Code { get; }

        string? Field { get; }

        string? Message { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// ActivateFamily payload with Errors and Families, both non-nullable. Unlike ActivateStyle and
    /// ActivateVariation, it selects no Success flag, so the outcome has to be read from these two
    /// fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamily_ActivateFamily
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Errors> Errors { get; }

        global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily_Families Families { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Root of the operation's data: one property, named after the mutation field, that holds the
    /// payload.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamilyResult
    {
        global::Quanero.Strawberry.GraphClient.IActivateFamily_ActivateFamily ActivateFamily { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Request interface for ActivateFamily. It extends IOperationRequestFactory, and its three
    /// configuration methods return this same interface type, so they chain ahead of ExecuteAsync
    /// or Watch.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateFamilyMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// With hands the OperationRequest to the configure delegate, which can adjust it for this
        /// call.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        /// <summary>
        /// WithRequestUri and WithHttpClient set the endpoint or the HttpClient used for this
        /// request.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        /// <summary>
        /// Sends one request with ActivateFamilyInput and completes with an IOperationResult over
        /// IActivateFamilyResult. GraphQL errors reported on that result are separate from the
        /// Errors list inside the payload, so both need checking. The token defaults to none.
        /// </summary>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.ActivateFamilyInput input, global::System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// Takes the same input but returns an IObservable, so results reach subscribers instead of
        /// arriving as one awaited value; strategy defaults to null.
        /// </summary>
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateFamilyResult>> Watch(global::Quanero.Strawberry.GraphClient.ActivateFamilyInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Style-level status for ActivateStyle, with the state and both timestamps, all nullable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }

        global::System.DateTimeOffset? ActivatedOn { get; }

        global::System.DateTimeOffset? DeactivatedOn { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Here the variation status also carries ActivatedOn; the variation statuses of the other four
    /// mutations select only ActivationState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }

        global::System.DateTimeOffset? ActivatedOn { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Style node for ActivateStyle. Unlike the ActivateFamily style node, it also carries an
    /// ActivatedStatus, and styles are the top level of this result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle
        : global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes
    {
        /// <summary>
        /// Font style id
        /// </summary>
        string Id { get; }

        global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations Variations { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Styles_Nodes_Variations
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Same Id, Md5 and status shape as the ActivateFamily desktop variation, but a separate type,
    /// so values do not pass between the two results without mapping.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation
        : global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Font variation id
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Font variation md5
        /// </summary>
        string Md5 { get; }

        global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Styles
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle_Errors
    {
        string? Code { get; }

        string? Field { get; }

        string? Message { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// ActivateStyle payload with Errors, a Success flag and the affected styles.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyle_ActivateStyle
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Errors> Errors { get; }

        /// <summary>
        /// Success and Errors are independent fields. Nothing in the type rules out a false Success
        /// with an empty Errors list, so callers should read both.
        /// </summary>
        bool Success { get; }

        /// <summary>
        /// Styles is nullable only in this payload; the other four mutations declare their family
        /// or style container non-nullable. Check for null before reading Styles.Nodes.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle_Styles? Styles { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyleResult
    {
        global::Quanero.Strawberry.GraphClient.IActivateStyle_ActivateStyle ActivateStyle { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Request interface for ActivateStyle, with the same fluent and execution members as
    /// ActivateFamily but bound to ActivateStyleInput and IActivateStyleResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateStyleMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IActivateStyleMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IActivateStyleMutation WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IActivateStyleMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.ActivateStyleInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateStyleResult>> Watch(global::Quanero.Strawberry.GraphClient.ActivateStyleInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Variation status for ActivateVariation, holding the state only.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// The variation node for ActivateVariation selects Md5 and status but no Id, so Md5 is the
    /// only identifier on returned variations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation
        : global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Font variation md5
        /// </summary>
        string Md5 { get; }

        global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation_Styles_Nodes_Variations
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// The style node in the ActivateVariation result declares only Variations, with no style Id or
    /// status, so returned variations cannot be tied to a style id from this result alone.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation_Styles_Nodes
    {
        global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Styles_Nodes_Variations Variations { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation_Styles
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Styles_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation_Errors
    {
        string? Code { get; }

        string? Field { get; }

        string? Message { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// ActivateVariation payload with Errors, Success and Styles. Here Styles is non-nullable,
    /// unlike in ActivateStyle.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariation_ActivateVariation
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Errors> Errors { get; }

        bool Success { get; }

        global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation_Styles Styles { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariationResult
    {
        global::Quanero.Strawberry.GraphClient.IActivateVariation_ActivateVariation ActivateVariation { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Request interface for ActivateVariation, taking ActivateVariationInput and returning
    /// IActivateVariationResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IActivateVariationMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IActivateVariationMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IActivateVariationMutation WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IActivateVariationMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.ActivateVariationInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IActivateVariationResult>> Watch(global::Quanero.Strawberry.GraphClient.ActivateVariationInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Family status for DeactivateFamilies, with the state and both timestamps, all nullable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }

        global::System.DateTimeOffset? ActivatedOn { get; }

        global::System.DateTimeOffset? DeactivatedOn { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Style node for DeactivateFamilies with Id and Variations but no style status, matching the
    /// ActivateFamily style node.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle
        : global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes
    {
        /// <summary>
        /// Font style id
        /// </summary>
        string Id { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations Variations { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation
        : global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Font variation id
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Font variation md5
        /// </summary>
        string Md5 { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily
        : global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes
    {
        /// <summary>
        /// Font family id
        /// </summary>
        string Id { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles Styles { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// The families container for DeactivateFamilies holds only Nodes; the totals that
    /// ActivateFamily selects are absent here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Families
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies_Errors
    {
        string? Code { get; }

        string? Field { get; }

        string? Message { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// DeactivateFamilies payload with Errors and Families and, like ActivateFamily, no Success
    /// flag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamilies_DeactivateFamilies
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Errors> Errors { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies_Families Families { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamiliesResult
    {
        global::Quanero.Strawberry.GraphClient.IDeactivateFamilies_DeactivateFamilies DeactivateFamilies { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Request interface for DeactivateFamilies. Its DeactivateFamiliesInput is a separate type
    /// from ActivateFamilyInput, so the two inputs are not interchangeable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateFamiliesMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.DeactivateFamiliesInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesResult>> Watch(global::Quanero.Strawberry.GraphClient.DeactivateFamiliesInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Style status for DeactivateStyle, with the state and both timestamps, all nullable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }

        global::System.DateTimeOffset? ActivatedOn { get; }

        global::System.DateTimeOffset? DeactivatedOn { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Variation status for DeactivateStyle selects only ActivationState, unlike its ActivateStyle
    /// counterpart, which adds ActivatedOn.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        string? ActivationState { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Style node for DeactivateStyle with Id, status and Variations, the same fields as the
    /// ActivateStyle style node.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle
        : global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes
    {
        /// <summary>
        /// Font style id
        /// </summary>
        string Id { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations Variations { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle_Styles
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes> Nodes { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle_Errors
    {
        string? Code { get; }

        string? Field { get; }

        string? Message { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// DeactivateStyle payload with Errors, Success and a non-nullable Styles, unlike
    /// ActivateStyle, where Styles may be null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyle_DeactivateStyle
    {
        System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Errors> Errors { get; }

        bool Success { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles Styles { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyleResult
    {
        global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle DeactivateStyle { get; }
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Request interface for DeactivateStyle, taking DeactivateStyleInput and returning
    /// IDeactivateStyleResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public interface IDeactivateStyleMutation
        : global::StrawberryShake.IOperationRequestFactory
    {
        global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation With(global::System.Action<global::StrawberryShake.OperationRequest> configure);
        global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation WithRequestUri(global::System.Uri requestUri);
        global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation WithHttpClient(global::System.Net.Http.HttpClient httpClient);
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>> ExecuteAsync(global::Quanero.Strawberry.GraphClient.DeactivateStyleInput input, global::System.Threading.CancellationToken cancellationToken = default);
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IDeactivateStyleResult>> Watch(global::Quanero.Strawberry.GraphClient.DeactivateStyleInput input, global::StrawberryShake.ExecutionStrategy? strategy = default);
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// With no explicit values, Permanent is 0, Temporary 1 and Service 2, and
    /// default(ActivationType) is Permanent. Any code that stores or casts the integer depends on
    /// this order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum ActivationType
    {
        Permanent,
        Temporary,
        Service,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Desktop is 0 and Web is 1, so an unassigned field of this type reads as Desktop.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum AppPreferenceType
    {
        Desktop,
        Web,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Collaborator is 0 through Viewonly 3, so relational comparisons such as &lt; between members
    /// compare only these declaration positions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum AssetAccessRight
    {
        Collaborator,
        Fullaccess,
        Synconly,
        Viewonly,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// All is 0, so default(AssetLevel) is All rather than Root.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum AssetLevel
    {
        All,
        Root,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Four asset kinds, numbered from Folder 0 to Webproject 3 in declaration order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum AssetType
    {
        Folder,
        Fontlist,
        Fontproject,
        Webproject,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// CanRequest is 0, FullAccess 1 and RestrictedAccess 2, so the default value is CanRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum BYOFFontAccess
    {
        CanRequest,
        FullAccess,
        RestrictedAccess,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Email is 0, InApp 1 and Push 2, so default(Channel) is Email.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum Channel
    {
        Email,
        InApp,
        Push,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Six states numbered 0 to 5. Indeterminate is 0, so an unassigned ChannelState field reads as
    /// Indeterminate, and On (5) sorts after Off (4).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum ChannelState
    {
        Indeterminate,
        LockedOff,
        LockedOn,
        NotApplicable,
        Off,
        On,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Shares Permanent 0 and Temporary 1 with ActivationType but has no Service. Casting
    /// ActivationType.Service (2) to DeactivationType therefore gives a value that is not a defined
    /// member, and Enum.IsDefined returns false for it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum DeactivationType
    {
        Permanent,
        Temporary,
    }
}
namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Eight facet kinds, numbered from AdvancedTypography 0 to VisualProperties 7 in declaration
    /// order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum FacetType
    {
        AdvancedTypography,
        Categories,
        Foundry,
        Language,
        PrivateTags,
        PublicTags,
        TypeOfFont,
        VisualProperties,
    }
}

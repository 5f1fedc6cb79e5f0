/*
 * Holds a request to activate several style variations: an optional activation type, list ids and
 * list type, plus a list of ActivateStyleWithMd5Input entries. Each setter stores its value and
 * raises a per-field flag exposed through IActivateVariationInputInfo.
 * ActivateVariationInputInputValueFormatter uses those flags to emit only what was assigned,
 * including explicit nulls. Equals and GetHashCode compare by content and ignore the flags, and
 * hashing folds in each variation's own GetHashCode.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class ActivateVariationInput : global::Quanero.Strawberry.GraphClient.State.IActivateVariationInputInfo
    , global::System.IEquatable<ActivateVariationInput>
{

    /// <summary>
    /// Each value is paired with a flag that records assignment separately from the value, so null
    /// can mean either "unset" or "explicitly null".
    /// </summary>
    private global::Quanero.Strawberry.GraphClient.ActivationType? _value_activationType;
    private bool _set_activationType;

    private global::System.Collections.Generic.IReadOnlyList<global::System.String?>? _value_listIds;
    private bool _set_listIds;

    private global::Quanero.Strawberry.GraphClient.ListType? _value_listType;
    private bool _set_listType;

    private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.ActivateStyleWithMd5Input> _value_variations;
    private bool _set_variations;

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (global::System.Object.ReferenceEquals(this, obj))
        {
            return true;
        }

        // An exact runtime type match is required, so derived instances never equal base
        // instances.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((ActivateVariationInput) obj);
    }

    public virtual bool Equals(ActivateVariationInput? other)
    {
        if (other is null)
        {
            return false;
        }

        if (global::System.Object.ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        // A nullable field matches when both sides are null, or when this side has a value equal
        // to the other's. The checks run ActivationType, ListIds, ListType, Variations, and the
        // first mismatch falls through to false.
        if ((!ActivationType.HasValue && !other.ActivationType.HasValue) ||
            (ActivationType.HasValue && ActivationType.Equals(other.ActivationType)))
        {
            if (global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds))
            {
                if ((!ListType.HasValue && !other.ListType.HasValue) ||
                    (ListType.HasValue && ListType.Equals(other.ListType)))
                {
                    // Variations are compared last, with the library's sequence helper over the
                    // ActivateStyleWithMd5Input entries.
                    return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Variations, other.Variations);
                }
            }
        }

        return false;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The hash starts at 5 and XORs in 397 times each present value's hash, wrapping on
            // overflow. For example, with no nullable field set and one variation whose hash is h,
            // the result is 5 ^ (397 * h).
            int hashCode = 5;

            if (ActivationType.HasValue)
            {
                hashCode ^= 397 * ActivationType.GetHashCode();
            }

            if (ListIds is not null)
            {
                foreach (global::System.String item in ListIds)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }
            }

            if (ListType.HasValue)
            {
                hashCode ^= 397 * ListType.GetHashCode();
            }

            // Each variation contributes its own hash, which requires that entry's Md5 and StyleId
            // to be non-null.
            foreach (global::Quanero.Strawberry.GraphClient.ActivateStyleWithMd5Input item in Variations)
            {
                hashCode ^= 397 * item.GetHashCode();
            }

            return hashCode;
        }
    }

    public global::Quanero.Strawberry.GraphClient.ActivationType? ActivationType
    {
        get
        {
            return _value_activationType;
        }
        set
        {
            // The flag stays raised after any assignment, including null, so the field is emitted
            // from then on.
            _set_activationType = true;
            _value_activationType = value;
        }
    }

    /// <summary>
    /// The flag is visible only through the info interface, which the formatter casts to.
    /// </summary>
    bool global::Quanero.Strawberry.GraphClient.State.IActivateVariationInputInfo.IsActivationTypeSet
        => _set_activationType;

    public global::System.Collections.Generic.IReadOnlyList<global::System.String?>? ListIds
    {
        get
        {
            return _value_listIds;
        }
        set
        {
            _set_listIds = true;
            _value_listIds = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateVariationInputInfo.IsListIdsSet
        => _set_listIds;

    public global::Quanero.Strawberry.GraphClient.ListType? ListType
    {
        get
        {
            return _value_listType;
        }
        set
        {
            _set_listType = true;
            _value_listType = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateVariationInputInfo.IsListTypeSet
        => _set_listType;

    /// <summary>
    /// Leaving Variations unset omits it from the request. Setting it to null makes the formatter
    /// throw ArgumentNullException.
    /// </summary>
    public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.ActivateStyleWithMd5Input> Variations
    {
        get
        {
            return _value_variations;
        }
        set
        {
            _set_variations = true;
            _value_variations = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateVariationInputInfo.IsVariationsSet
        => _set_variations;
}

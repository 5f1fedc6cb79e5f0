/*
 * Holds a request to deactivate families: an optional deactivation type, the family ids, and
 * optional list ids and list type. Each field has a flag raised by its setter, which
 * DeactivateFamiliesInputInputValueFormatter reads through IDeactivateFamiliesInputInfo. Equals
 * compares the four values in order, and GetHashCode folds in every present value. Neither Equals
 * nor GetHashCode looks at the flags.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class DeactivateFamiliesInput : global::Quanero.Strawberry.GraphClient.State.IDeactivateFamiliesInputInfo
    , global::System.IEquatable<DeactivateFamiliesInput>
{

    /// <summary>
    /// Each value field is paired with a _set_ flag that records assignment independently of
    /// whether the value is null.
    /// </summary>
    private global::Quanero.Strawberry.GraphClient.DeactivationType? _value_deactivationType;
    private bool _set_deactivationType;

    private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_familyIds;
    private bool _set_familyIds;

    private global::System.Collections.Generic.IReadOnlyList<global::System.String?>? _value_listIds;
    private bool _set_listIds;

    private global::Quanero.Strawberry.GraphClient.ListType? _value_listType;
    private bool _set_listType;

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

        // Only the exact same runtime type can compare equal.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DeactivateFamiliesInput) obj);
    }

    public virtual bool Equals(DeactivateFamiliesInput? other)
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

        // DeactivationType matches when both sides are null, or when this side has a value equal
        // to the other's; null against a value fails.
        if ((!DeactivationType.HasValue && !other.DeactivationType.HasValue) ||
            (DeactivationType.HasValue && DeactivationType.Equals(other.DeactivationType)))
        {
            // FamilyIds and ListIds are checked together, and both must match before ListType is
            // considered.
            if (global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FamilyIds, other.FamilyIds) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds))
            {
                // This is the nullable rule for ListType written out. If either side has a value,
                // this side must have one equal to the other's; if neither has one, they match. So
                // null versus a value is false, a value versus null is false through Nullable
                // Equals, and null versus null is true.
                if (ListType.HasValue || other.ListType.HasValue)
                {
                    if (ListType.HasValue)
                    {
                        return ListType.Equals(other.ListType);
                    }
                    return false;
                }

                return true;
            }
        }

        return false;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The hash starts at 5 and XORs in 397 times each present value's hash, wrapping on
            // overflow. For example, an unset deactivation type and a family id list hashing to h1
            // and h2 give 5 ^ (397 * h1) ^ (397 * h2).
            int hashCode = 5;

            if (DeactivationType.HasValue)
            {
                hashCode ^= 397 * DeactivationType.GetHashCode();
            }

            // FamilyIds is walked in list order, but XOR makes order irrelevant to the result.
            foreach (global::System.String item in FamilyIds)
            {
                hashCode ^= 397 * item.GetHashCode();
            }

            // A null ListIds adds nothing to the hash, just as an empty list adds nothing.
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

            return hashCode;
        }
    }

    public global::Quanero.Strawberry.GraphClient.DeactivationType? DeactivationType
    {
        get
        {
            return _value_deactivationType;
        }
        set
        {
            // Assigning null still raises the flag, so the formatter emits a null
            // deactivationType.
            _set_deactivationType = true;
            _value_deactivationType = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateFamiliesInputInfo.IsDeactivationTypeSet
        => _set_deactivationType;

    /// <summary>
    /// Leaving FamilyIds unset omits it. Assigning null makes the formatter throw
    /// ArgumentNullException.
    /// </summary>
    public global::System.Collections.Generic.IReadOnlyList<global::System.String> FamilyIds
    {
        get
        {
            return _value_familyIds;
        }
        set
        {
            _set_familyIds = true;
            _value_familyIds = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateFamiliesInputInfo.IsFamilyIdsSet
        => _set_familyIds;

    /// <summary>
    /// This list and its elements may be null. For this input, the formatter sends null elements
    /// through as null.
    /// </summary>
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

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateFamiliesInputInfo.IsListIdsSet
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

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateFamiliesInputInfo.IsListTypeSet
        => _set_listType;
}

/*
 * Holds a style id and an md5 string for one style activation, with a flag per field that records
 * whether its setter ran. ActivateStyleWithMd5InputInputValueFormatter reads those flags through
 * IActivateStyleWithMd5InputInfo. Equality and hashing compare both strings by value and ignore
 * the flags.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class ActivateStyleWithMd5Input : global::Quanero.Strawberry.GraphClient.State.IActivateStyleWithMd5InputInfo
    , global::System.IEquatable<ActivateStyleWithMd5Input>
{

    private global::System.String _value_md5;
    private bool _set_md5;

    private global::System.String _value_styleId;
    private bool _set_styleId;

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

        // Only the exact same runtime type can compare equal, which keeps Equals symmetric across
        // derived classes.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((ActivateStyleWithMd5Input) obj);
    }

    public virtual bool Equals(ActivateStyleWithMd5Input? other)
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

        // Equals is called on this instance's Md5 and StyleId, so both must be non-null here. A
        // null on the other side simply makes the comparison false.
        return
            Md5.Equals(other.Md5) &&
            StyleId.Equals(other.StyleId);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // This uses the same scheme as the other inputs: 5, then XOR with 397 times each
            // string's hash, wrapping on overflow. Both strings must be non-null for this to
            // succeed.
            int hashCode = 5;
            hashCode ^= 397 * Md5.GetHashCode();
            hashCode ^= 397 * StyleId.GetHashCode();
            return hashCode;
        }
    }

    public global::System.String Md5
    {
        get
        {
            return _value_md5;
        }
        set
        {
            // The flag is raised even for a null assignment, and the formatter then rejects that
            // null.
            _set_md5 = true;
            _value_md5 = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateStyleWithMd5InputInfo.IsMd5Set
        => _set_md5;

    public global::System.String StyleId
    {
        get
        {
            return _value_styleId;
        }
        set
        {
            _set_styleId = true;
            _value_styleId = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateStyleWithMd5InputInfo.IsStyleIdSet
        => _set_styleId;
}

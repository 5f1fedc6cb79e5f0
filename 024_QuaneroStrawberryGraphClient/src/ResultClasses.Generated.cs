// Result classes the factories build: one per GraphQL object type reached in each operation's
// selection, implementing the result interfaces of that position.
#nullable enable
#pragma warning disable CS0108

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_ActivateFamilyResponse : global::System.IEquatable<ActivateFamily_ActivateFamily_ActivateFamilyResponse>, IActivateFamily_ActivateFamily
    {
        public ActivateFamily_ActivateFamily_ActivateFamilyResponse(
            System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Errors> errors,
            IActivateFamily_ActivateFamily_Families families)
        {
            this.Errors = errors;
            this.Families = families;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Errors> Errors { get; }

        public IActivateFamily_ActivateFamily_Families Families { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_ActivateFamilyResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(Families, other.Families);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_ActivateFamilyResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families>.Default.GetHashCode(Families!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Errors_ErrorDetail : global::System.IEquatable<ActivateFamily_ActivateFamily_Errors_ErrorDetail>, IActivateFamily_ActivateFamily_Errors
    {
        public ActivateFamily_ActivateFamily_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_FamilyConnection : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_FamilyConnection>, IActivateFamily_ActivateFamily_Families
    {
        public ActivateFamily_ActivateFamily_Families_FamilyConnection(
            int totalCount,
            int? totalStyleCount,
            int? totalVariationCount,
            System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes> nodes)
        {
            this.TotalCount = totalCount;
            this.TotalStyleCount = totalStyleCount;
            this.TotalVariationCount = totalVariationCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public int? TotalStyleCount { get; }

        public int? TotalVariationCount { get; }

        public System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(TotalStyleCount, other.TotalStyleCount) &&
                object.Equals(TotalVariationCount, other.TotalVariationCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int?>.Default.GetHashCode(TotalStyleCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int?>.Default.GetHashCode(TotalVariationCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus_ActivatedStatus>, IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState,
            System.DateTimeOffset? activatedOn,
            System.DateTimeOffset? deactivatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
            this.DeactivatedOn = deactivatedOn;
        }

        public string? ActivationState { get; }

        public System.DateTimeOffset? ActivatedOn { get; }

        public System.DateTimeOffset? DeactivatedOn { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn) &&
                object.Equals(DeactivatedOn, other.DeactivatedOn);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ActivatedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(DeactivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_ImportedFamily : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_ImportedFamily>, IActivateFamily_ActivateFamily_Families_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_ImportedFamily()
        {
        }

        public IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles Styles { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily>, IActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily, IActivateFamily_ActivateFamily_Families_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily(
            string id,
            IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus activatedStatus,
            IActivateFamily_ActivateFamily_Families_Nodes_Styles styles)
        {
            this.Id = id;
            this.ActivatedStatus = activatedStatus;
            this.Styles = styles;
        }

        public string Id { get; }

        public IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles Styles { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_ImportedStyle : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_ImportedStyle>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_ImportedStyle()
        {
        }

        public string Id { get; }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle(
            string id,
            IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations variations)
        {
            this.Id = id;
            this.Variations = variations;
        }

        public string Id { get; }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState)
        {
            this.ActivationState = activationState;
        }

        public string? ActivationState { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation()
        {
        }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string id,
            string md5,
            IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus)
        {
            this.Id = id;
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public string Id { get; }

        public string Md5 { get; }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_VariationConnection>, IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamily_ActivateFamily_Families_Nodes_Styles_StyleConnection : global::System.IEquatable<ActivateFamily_ActivateFamily_Families_Nodes_Styles_StyleConnection>, IActivateFamily_ActivateFamily_Families_Nodes_Styles
    {
        public ActivateFamily_ActivateFamily_Families_Nodes_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateFamily_ActivateFamily_Families_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateFamily_ActivateFamily_Families_Nodes_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_ActivateStyleResponse : global::System.IEquatable<ActivateStyle_ActivateStyle_ActivateStyleResponse>, IActivateStyle_ActivateStyle
    {
        public ActivateStyle_ActivateStyle_ActivateStyleResponse(
            System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Errors> errors,
            bool success,
            IActivateStyle_ActivateStyle_Styles? styles)
        {
            this.Errors = errors;
            this.Success = success;
            this.Styles = styles;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Errors> Errors { get; }

        public bool Success { get; }

        public IActivateStyle_ActivateStyle_Styles? Styles { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_ActivateStyleResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(Success, other.Success) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_ActivateStyleResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles?>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Errors_ErrorDetail : global::System.IEquatable<ActivateStyle_ActivateStyle_Errors_ErrorDetail>, IActivateStyle_ActivateStyle_Errors
    {
        public ActivateStyle_ActivateStyle_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus>, IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState,
            System.DateTimeOffset? activatedOn,
            System.DateTimeOffset? deactivatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
            this.DeactivatedOn = deactivatedOn;
        }

        public string? ActivationState { get; }

        public System.DateTimeOffset? ActivatedOn { get; }

        public System.DateTimeOffset? DeactivatedOn { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn) &&
                object.Equals(DeactivatedOn, other.DeactivatedOn);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ActivatedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(DeactivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_ImportedStyle : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_ImportedStyle>, IActivateStyle_ActivateStyle_Styles_Nodes
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_ImportedStyle()
        {
        }

        public IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public IActivateStyle_ActivateStyle_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle>, IActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle, IActivateStyle_ActivateStyle_Styles_Nodes
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle(
            string id,
            IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus activatedStatus,
            IActivateStyle_ActivateStyle_Styles_Nodes_Variations variations)
        {
            this.Id = id;
            this.ActivatedStatus = activatedStatus;
            this.Variations = variations;
        }

        public string Id { get; }

        public IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        public IActivateStyle_ActivateStyle_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState,
            System.DateTimeOffset? activatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
        }

        public string? ActivationState { get; }

        public System.DateTimeOffset? ActivatedOn { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ActivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation()
        {
        }

        public IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string id,
            string md5,
            IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus)
        {
            this.Id = id;
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public string Id { get; }

        public string Md5 { get; }

        public IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_Nodes_Variations_VariationConnection>, IActivateStyle_ActivateStyle_Styles_Nodes_Variations
    {
        public ActivateStyle_ActivateStyle_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateStyle_ActivateStyle_Styles_StyleConnection : global::System.IEquatable<ActivateStyle_ActivateStyle_Styles_StyleConnection>, IActivateStyle_ActivateStyle_Styles
    {
        public ActivateStyle_ActivateStyle_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateStyle_ActivateStyle_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateStyle_ActivateStyle_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateStyle_ActivateStyle_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_ActivateVariationResponse : global::System.IEquatable<ActivateVariation_ActivateVariation_ActivateVariationResponse>, IActivateVariation_ActivateVariation
    {
        public ActivateVariation_ActivateVariation_ActivateVariationResponse(
            System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Errors> errors,
            bool success,
            IActivateVariation_ActivateVariation_Styles styles)
        {
            this.Errors = errors;
            this.Success = success;
            this.Styles = styles;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Errors> Errors { get; }

        public bool Success { get; }

        public IActivateVariation_ActivateVariation_Styles Styles { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_ActivateVariationResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(Success, other.Success) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_ActivateVariationResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Errors_ErrorDetail : global::System.IEquatable<ActivateVariation_ActivateVariation_Errors_ErrorDetail>, IActivateVariation_ActivateVariation_Errors
    {
        public ActivateVariation_ActivateVariation_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_ImportedStyle : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_ImportedStyle>, IActivateVariation_ActivateVariation_Styles_Nodes
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_ImportedStyle(
            IActivateVariation_ActivateVariation_Styles_Nodes_Variations variations)
        {
            this.Variations = variations;
        }

        public IActivateVariation_ActivateVariation_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_InventoryStyle : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_InventoryStyle>, IActivateVariation_ActivateVariation_Styles_Nodes
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_InventoryStyle(
            IActivateVariation_ActivateVariation_Styles_Nodes_Variations variations)
        {
            this.Variations = variations;
        }

        public IActivateVariation_ActivateVariation_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState)
        {
            this.ActivationState = activationState;
        }

        public string? ActivationState { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation()
        {
        }

        public IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string md5,
            IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus)
        {
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public string Md5 { get; }

        public IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Md5 { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_Nodes_Variations_VariationConnection>, IActivateVariation_ActivateVariation_Styles_Nodes_Variations
    {
        public ActivateVariation_ActivateVariation_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateVariation_ActivateVariation_Styles_StyleConnection : global::System.IEquatable<ActivateVariation_ActivateVariation_Styles_StyleConnection>, IActivateVariation_ActivateVariation_Styles
    {
        public ActivateVariation_ActivateVariation_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(ActivateVariation_ActivateVariation_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is ActivateVariation_ActivateVariation_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IActivateVariation_ActivateVariation_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_DeactivateFamiliesResponse : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_DeactivateFamiliesResponse>, IDeactivateFamilies_DeactivateFamilies
    {
        public DeactivateFamilies_DeactivateFamilies_DeactivateFamiliesResponse(
            System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Errors> errors,
            IDeactivateFamilies_DeactivateFamilies_Families families)
        {
            this.Errors = errors;
            this.Families = families;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Errors> Errors { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families Families { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_DeactivateFamiliesResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(Families, other.Families);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_DeactivateFamiliesResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families>.Default.GetHashCode(Families!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Errors_ErrorDetail : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Errors_ErrorDetail>, IDeactivateFamilies_DeactivateFamilies_Errors
    {
        public DeactivateFamilies_DeactivateFamilies_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_FamilyConnection : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_FamilyConnection>, IDeactivateFamilies_DeactivateFamilies_Families
    {
        public DeactivateFamilies_DeactivateFamilies_Families_FamilyConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus_ActivatedStatus>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState,
            System.DateTimeOffset? activatedOn,
            System.DateTimeOffset? deactivatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
            this.DeactivatedOn = deactivatedOn;
        }

        public string? ActivationState { get; }

        public System.DateTimeOffset? ActivatedOn { get; }

        public System.DateTimeOffset? DeactivatedOn { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn) &&
                object.Equals(DeactivatedOn, other.DeactivatedOn);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ActivatedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(DeactivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_ImportedFamily : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_ImportedFamily>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_ImportedFamily()
        {
        }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles Styles { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily, IDeactivateFamilies_DeactivateFamilies_Families_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily(
            string id,
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus activatedStatus,
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles styles)
        {
            this.Id = id;
            this.ActivatedStatus = activatedStatus;
            this.Styles = styles;
        }

        public string Id { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles Styles { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_ImportedStyle : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_ImportedStyle>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_ImportedStyle()
        {
        }

        public string Id { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle(
            string id,
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations variations)
        {
            this.Id = id;
            this.Variations = variations;
        }

        public string Id { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState)
        {
            this.ActivationState = activationState;
        }

        public string? ActivationState { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation()
        {
        }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string id,
            string md5,
            IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus)
        {
            this.Id = id;
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public string Id { get; }

        public string Md5 { get; }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string Md5 { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_VariationConnection>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_StyleConnection : global::System.IEquatable<DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_StyleConnection>, IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles
    {
        public DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_DeactivateStyleResponse : global::System.IEquatable<DeactivateStyle_DeactivateStyle_DeactivateStyleResponse>, IDeactivateStyle_DeactivateStyle
    {
        public DeactivateStyle_DeactivateStyle_DeactivateStyleResponse(
            System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Errors> errors,
            bool success,
            IDeactivateStyle_DeactivateStyle_Styles styles)
        {
            this.Errors = errors;
            this.Success = success;
            this.Styles = styles;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Errors> Errors { get; }

        public bool Success { get; }

        public IDeactivateStyle_DeactivateStyle_Styles Styles { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_DeactivateStyleResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(Success, other.Success) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_DeactivateStyleResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Errors_ErrorDetail : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Errors_ErrorDetail>, IDeactivateStyle_DeactivateStyle_Errors
    {
        public DeactivateStyle_DeactivateStyle_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState,
            System.DateTimeOffset? activatedOn,
            System.DateTimeOffset? deactivatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
            this.DeactivatedOn = deactivatedOn;
        }

        public string? ActivationState { get; }

        public System.DateTimeOffset? ActivatedOn { get; }

        public System.DateTimeOffset? DeactivatedOn { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn) &&
                object.Equals(DeactivatedOn, other.DeactivatedOn);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ActivatedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(DeactivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_ImportedStyle : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_ImportedStyle>, IDeactivateStyle_DeactivateStyle_Styles_Nodes
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_ImportedStyle()
        {
        }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle, IDeactivateStyle_DeactivateStyle_Styles_Nodes
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle(
            string id,
            IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus activatedStatus,
            IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations variations)
        {
            this.Id = id;
            this.ActivatedStatus = activatedStatus;
            this.Variations = variations;
        }

        public string Id { get; }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState)
        {
            this.ActivationState = activationState;
        }

        public string? ActivationState { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation()
        {
        }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string? Md5 { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string? Md5 { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string id,
            string? md5,
            IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus)
        {
            this.Id = id;
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public string Id { get; }

        public string? Md5 { get; }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string Id { get; }

        public string? Md5 { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_VariationConnection>, IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations
    {
        public DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateStyle_DeactivateStyle_Styles_StyleConnection : global::System.IEquatable<DeactivateStyle_DeactivateStyle_Styles_StyleConnection>, IDeactivateStyle_DeactivateStyle_Styles
    {
        public DeactivateStyle_DeactivateStyle_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateStyle_DeactivateStyle_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateStyle_DeactivateStyle_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateStyle_DeactivateStyle_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_DeactivateVariationResponse : global::System.IEquatable<DeactivateVariation_DeactivateVariation_DeactivateVariationResponse>, IDeactivateVariation_DeactivateVariation
    {
        public DeactivateVariation_DeactivateVariation_DeactivateVariationResponse(
            System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Errors> errors,
            bool success,
            IDeactivateVariation_DeactivateVariation_Styles styles)
        {
            this.Errors = errors;
            this.Success = success;
            this.Styles = styles;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Errors> Errors { get; }

        public bool Success { get; }

        public IDeactivateVariation_DeactivateVariation_Styles Styles { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_DeactivateVariationResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(Success, other.Success) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_DeactivateVariationResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Errors_ErrorDetail : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Errors_ErrorDetail>, IDeactivateVariation_DeactivateVariation_Errors
    {
        public DeactivateVariation_DeactivateVariation_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_ImportedStyle : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_ImportedStyle>, IDeactivateVariation_DeactivateVariation_Styles_Nodes
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_ImportedStyle(
            IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations variations)
        {
            this.Variations = variations;
        }

        public IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_InventoryStyle : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_InventoryStyle>, IDeactivateVariation_DeactivateVariation_Styles_Nodes
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_InventoryStyle(
            IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations variations)
        {
            this.Variations = variations;
        }

        public IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            string? activationState)
        {
            this.ActivationState = activationState;
        }

        public string? ActivationState { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation()
        {
        }

        public IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string? Md5 { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string? Md5 { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string? md5,
            IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus)
        {
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public string? Md5 { get; }

        public IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public string? Md5 { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_VariationConnection>, IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations
    {
        public DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DeactivateVariation_DeactivateVariation_Styles_StyleConnection : global::System.IEquatable<DeactivateVariation_DeactivateVariation_Styles_StyleConnection>, IDeactivateVariation_DeactivateVariation_Styles
    {
        public DeactivateVariation_DeactivateVariation_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(DeactivateVariation_DeactivateVariation_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is DeactivateVariation_DeactivateVariation_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IDeactivateVariation_DeactivateVariation_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDocumentMetadata_GetDocumentMetadata_DocumentMetadataResponse : global::System.IEquatable<GetDocumentMetadata_GetDocumentMetadata_DocumentMetadataResponse>, IGetDocumentMetadata_GetDocumentMetadata
    {
        public GetDocumentMetadata_GetDocumentMetadata_DocumentMetadataResponse(
            bool success,
            IGetDocumentMetadata_GetDocumentMetadata_Metadata metadata,
            System.Collections.Generic.IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Errors> errors)
        {
            this.Success = success;
            this.Metadata = metadata;
            this.Errors = errors;
        }

        public bool Success { get; }

        public IGetDocumentMetadata_GetDocumentMetadata_Metadata Metadata { get; }

        public System.Collections.Generic.IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Errors> Errors { get; }

        public virtual bool Equals(GetDocumentMetadata_GetDocumentMetadata_DocumentMetadataResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Success, other.Success) &&
                object.Equals(Metadata, other.Metadata) &&
                object.Equals(Errors, other.Errors);
        }

        public override bool Equals(object? obj) => obj is GetDocumentMetadata_GetDocumentMetadata_DocumentMetadataResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetDocumentMetadata_GetDocumentMetadata_Metadata>.Default.GetHashCode(Metadata!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Errors>>.Default.GetHashCode(Errors!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDocumentMetadata_GetDocumentMetadata_Errors_ErrorDetail : global::System.IEquatable<GetDocumentMetadata_GetDocumentMetadata_Errors_ErrorDetail>, IGetDocumentMetadata_GetDocumentMetadata_Errors
    {
        public GetDocumentMetadata_GetDocumentMetadata_Errors_ErrorDetail(
            string? code,
            string? field,
            string? message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }

        public virtual bool Equals(GetDocumentMetadata_GetDocumentMetadata_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is GetDocumentMetadata_GetDocumentMetadata_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDocumentMetadata_GetDocumentMetadata_Metadata_DocumentMetadata : global::System.IEquatable<GetDocumentMetadata_GetDocumentMetadata_Metadata_DocumentMetadata>, IGetDocumentMetadata_GetDocumentMetadata_Metadata
    {
        public GetDocumentMetadata_GetDocumentMetadata_Metadata_DocumentMetadata(
            string fileIdentifier,
            System.Collections.Generic.IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo> fontsInfo,
            string type,
            string? version,
            string documentProjectId)
        {
            this.FileIdentifier = fileIdentifier;
            this.FontsInfo = fontsInfo;
            this.Type = type;
            this.Version = version;
            this.DocumentProjectId = documentProjectId;
        }

        public string FileIdentifier { get; }

        public System.Collections.Generic.IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo> FontsInfo { get; }

        public string Type { get; }

        public string? Version { get; }

        public string DocumentProjectId { get; }

        public virtual bool Equals(GetDocumentMetadata_GetDocumentMetadata_Metadata_DocumentMetadata? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(FileIdentifier, other.FileIdentifier) &&
                object.Equals(FontsInfo, other.FontsInfo) &&
                object.Equals(Type, other.Type) &&
                object.Equals(Version, other.Version) &&
                object.Equals(DocumentProjectId, other.DocumentProjectId);
        }

        public override bool Equals(object? obj) => obj is GetDocumentMetadata_GetDocumentMetadata_Metadata_DocumentMetadata other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(FileIdentifier!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo>>.Default.GetHashCode(FontsInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Type!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(DocumentProjectId!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo_DocumentMetadataFontInfo : global::System.IEquatable<GetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo_DocumentMetadataFontInfo>, IGetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo
    {
        public GetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo_DocumentMetadataFontInfo(
            string psName,
            string fontSenseId,
            string md5,
            string familyName,
            string version,
            string? format,
            bool? is3pf,
            string styleId)
        {
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Md5 = md5;
            this.FamilyName = familyName;
            this.Version = version;
            this.Format = format;
            this.Is3pf = is3pf;
            this.StyleId = styleId;
        }

        public string PsName { get; }

        public string FontSenseId { get; }

        public string Md5 { get; }

        public string FamilyName { get; }

        public string Version { get; }

        public string? Format { get; }

        public bool? Is3pf { get; }

        public string StyleId { get; }

        public virtual bool Equals(GetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo_DocumentMetadataFontInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(FamilyName, other.FamilyName) &&
                object.Equals(Version, other.Version) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Is3pf, other.Is3pf) &&
                object.Equals(StyleId, other.StyleId);
        }

        public override bool Equals(object? obj) => obj is GetDocumentMetadata_GetDocumentMetadata_Metadata_FontsInfo_DocumentMetadataFontInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(FamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool?>.Default.GetHashCode(Is3pf!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(StyleId!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_FamilyConnection : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_FamilyConnection>, IGetFamilyFontVariations_GetFamilies
    {
        public GetFamilyFontVariations_GetFamilies_FamilyConnection(
            int totalCount,
            IGetFamilyFontVariations_GetFamilies_PageInfo pageInfo,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes> nodes)
        {
            this.TotalCount = totalCount;
            this.PageInfo = pageInfo;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public IGetFamilyFontVariations_GetFamilies_PageInfo PageInfo { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_PageInfo>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily>, IGetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily, IGetFamilyFontVariations_GetFamilies_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily(
            string id,
            IGetFamilyFontVariations_GetFamilies_Nodes_Styles styles)
        {
            this.Id = id;
            this.Styles = styles;
        }

        public string Id { get; }

        public IGetFamilyFontVariations_GetFamilies_Nodes_Styles Styles { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_Nodes_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily>, IGetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily, IGetFamilyFontVariations_GetFamilies_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily(
            string id,
            IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1 styles)
        {
            this.Id = id;
            this.Styles = styles;
        }

        public string Id { get; }

        public IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1 Styles { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle(
            string id,
            IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations variations)
        {
            this.Id = id;
            this.Variations = variations;
        }

        public string Id { get; }

        public IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations Variations { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1(
            string id,
            IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2 variations)
        {
            this.Id = id;
            this.Variations = variations;
        }

        public string Id { get; }

        public IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2 Variations { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle(
            string id,
            IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1 variations)
        {
            this.Id = id;
            this.Variations = variations;
        }

        public string Id { get; }

        public IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1 Variations { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1(
            string id,
            IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3 variations)
        {
            this.Id = id;
            this.Variations = variations;
        }

        public string Id { get; }

        public IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3 Variations { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
            string md5,
            string psName)
        {
            this.Md5 = md5;
            this.PsName = psName;
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2(
            string md5,
            string psName)
        {
            this.Md5 = md5;
            this.PsName = psName;
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1(
            string md5,
            string psName)
        {
            this.Md5 = md5;
            this.PsName = psName;
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3(
            string md5,
            string psName)
        {
            this.Md5 = md5;
            this.PsName = psName;
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3()
        {
        }

        public string Md5 { get; }

        public string PsName { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_2 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_2>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_2
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_2(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_3 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_3>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_3
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_3(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection_1 : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection_1>, IGetFamilyFontVariations_GetFamilies_Nodes_Styles_1
    {
        public GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection_1(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1> Nodes { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_Nodes_Styles_StyleConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyFontVariations_GetFamilies_PageInfo_PageInfo : global::System.IEquatable<GetFamilyFontVariations_GetFamilies_PageInfo_PageInfo>, IGetFamilyFontVariations_GetFamilies_PageInfo
    {
        public GetFamilyFontVariations_GetFamilies_PageInfo_PageInfo(
            int pageNum,
            int pageSize,
            bool hasNextPage)
        {
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
        }

        public int PageNum { get; }

        public int PageSize { get; }

        public bool HasNextPage { get; }

        public virtual bool Equals(GetFamilyFontVariations_GetFamilies_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        public override bool Equals(object? obj) => obj is GetFamilyFontVariations_GetFamilies_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(HasNextPage!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_FamilyConnection : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_FamilyConnection>, IGetFamilyVariationAssets_GetFamilies
    {
        public GetFamilyVariationAssets_GetFamilies_FamilyConnection(
            int totalCount,
            IGetFamilyVariationAssets_GetFamilies_PageInfo pageInfo,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes> nodes,
            string __typename)
        {
            this.TotalCount = totalCount;
            this.PageInfo = pageInfo;
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public int TotalCount { get; }

        public IGetFamilyVariationAssets_GetFamilies_PageInfo PageInfo { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes> Nodes { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyVariationAssets_GetFamilies_PageInfo>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily>, IGetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily, IGetFamilyVariationAssets_GetFamilies_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily(
            string __typename,
            string id,
            string? name,
            IGetFamilyVariationAssets_GetFamilies_Nodes_Styles styles)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Name = name;
            this.Styles = styles;
        }

        public string __typename { get; }

        public string Id { get; }

        public string? Name { get; }

        public IGetFamilyVariationAssets_GetFamilies_Nodes_Styles Styles { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily>, IGetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily, IGetFamilyVariationAssets_GetFamilies_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily(
            string __typename,
            string id,
            string? name,
            IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1 styles)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Name = name;
            this.Styles = styles;
        }

        public string __typename { get; }

        public string Id { get; }

        public string? Name { get; }

        public IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1 Styles { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle(
            string id,
            string? name,
            IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations variations,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Variations = variations;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string? Name { get; }

        public IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations Variations { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Variations, other.Variations) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1(
            string id,
            string? name,
            IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1 variations,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Variations = variations;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string? Name { get; }

        public IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1 Variations { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Variations, other.Variations) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1>.Default.GetHashCode(Variations!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder_1(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_Folder_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList_1(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontList_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject_1(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_FontProject_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject_1(
            string id,
            string name,
            System.Collections.Generic.IReadOnlyList<int> accessIds,
            AssetType assetType,
            string __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessIds = accessIds;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public string Id { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<int> AccessIds { get; }

        public AssetType AssetType { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_WebProject_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<int>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
            string __typename,
            string md5,
            string psName,
            string name,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets> assets)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.PsName = psName;
            this.Name = name;
            this.Assets = assets;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public string PsName { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets> Assets { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Assets, other.Assets);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets>>.Default.GetHashCode(Assets!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1(
            string __typename,
            string md5,
            string psName,
            string name,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1> assets)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.PsName = psName;
            this.Name = name;
            this.Assets = assets;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public string PsName { get; }

        public string Name { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1> Assets { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Assets, other.Assets);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_Assets_1>>.Default.GetHashCode(Assets!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> nodes)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes> nodes,
            string __typename)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes> Nodes { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection_1 : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection_1>, IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_1
    {
        public GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection_1(
            int totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1> nodes,
            string __typename)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public int TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1> Nodes { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_Nodes_Styles_StyleConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFamilyVariationAssets_GetFamilies_Nodes_Styles_Nodes_1>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFamilyVariationAssets_GetFamilies_PageInfo_PageInfo : global::System.IEquatable<GetFamilyVariationAssets_GetFamilies_PageInfo_PageInfo>, IGetFamilyVariationAssets_GetFamilies_PageInfo
    {
        public GetFamilyVariationAssets_GetFamilies_PageInfo_PageInfo(
            int pageNum,
            int pageSize,
            bool hasNextPage,
            string __typename)
        {
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
            this.__typename = __typename;
        }

        public int PageNum { get; }

        public int PageSize { get; }

        public bool HasNextPage { get; }

        public string __typename { get; }

        public virtual bool Equals(GetFamilyVariationAssets_GetFamilies_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFamilyVariationAssets_GetFamilies_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(HasNextPage!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedDesktopVariation>, IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes
    {
        public GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedDesktopVariation(
            string md5)
        {
            this.Md5 = md5;
        }

        public string Md5 { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedWebVariation : global::System.IEquatable<GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedWebVariation>, IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes
    {
        public GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedWebVariation(
            string md5)
        {
            this.Md5 = md5;
        }

        public string Md5 { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation>, IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation, IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes
    {
        public GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation(
            string md5,
            System.Uri? signedUrl)
        {
            this.Md5 = md5;
            this.SignedUrl = signedUrl;
        }

        public string Md5 { get; }

        public System.Uri? SignedUrl { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(SignedUrl, other.SignedUrl);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Uri?>.Default.GetHashCode(SignedUrl!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryWebVariation : global::System.IEquatable<GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryWebVariation>, IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes
    {
        public GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryWebVariation(
            string md5)
        {
            this.Md5 = md5;
        }

        public string Md5 { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrls_GetSyncedVariations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo_PaginationCursorResponse : global::System.IEquatable<GetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo_PaginationCursorResponse>, IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo
    {
        public GetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo_PaginationCursorResponse(
            bool hasNextPage,
            string? endCursor)
        {
            this.HasNextPage = hasNextPage;
            this.EndCursor = endCursor;
        }

        public bool HasNextPage { get; }

        public string? EndCursor { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo_PaginationCursorResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(HasNextPage, other.HasNextPage) &&
                object.Equals(EndCursor, other.EndCursor);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo_PaginationCursorResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(HasNextPage!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(EndCursor!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontBridgeDownloadUrls_GetSyncedVariations_VariationCursorConnection : global::System.IEquatable<GetFontBridgeDownloadUrls_GetSyncedVariations_VariationCursorConnection>, IGetFontBridgeDownloadUrls_GetSyncedVariations
    {
        public GetFontBridgeDownloadUrls_GetSyncedVariations_VariationCursorConnection(
            System.Collections.Generic.IReadOnlyList<IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes> nodes,
            IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo pageInfo,
            int totalCount)
        {
            this.Nodes = nodes;
            this.PageInfo = pageInfo;
            this.TotalCount = totalCount;
        }

        public System.Collections.Generic.IReadOnlyList<IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes> Nodes { get; }

        public IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo PageInfo { get; }

        public int TotalCount { get; }

        public virtual bool Equals(GetFontBridgeDownloadUrls_GetSyncedVariations_VariationCursorConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(TotalCount, other.TotalCount);
        }

        public override bool Equals(object? obj) => obj is GetFontBridgeDownloadUrls_GetSyncedVariations_VariationCursorConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontBridgeDownloadUrls_GetSyncedVariations_Nodes>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontBridgeDownloadUrls_GetSyncedVariations_PageInfo>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(TotalCount!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontDifference_FontDifference_Changes_FontDifferenceChangeItem : global::System.IEquatable<GetFontDifference_FontDifference_Changes_FontDifferenceChangeItem>, IGetFontDifference_FontDifference_Changes
    {
        public GetFontDifference_FontDifference_Changes_FontDifferenceChangeItem(
            string changeType,
            string category,
            string? field)
        {
            this.ChangeType = changeType;
            this.Category = category;
            this.Field = field;
        }

        public string ChangeType { get; }

        public string Category { get; }

        public string? Field { get; }

        public virtual bool Equals(GetFontDifference_FontDifference_Changes_FontDifferenceChangeItem? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ChangeType, other.ChangeType) &&
                object.Equals(Category, other.Category) &&
                object.Equals(Field, other.Field);
        }

        public override bool Equals(object? obj) => obj is GetFontDifference_FontDifference_Changes_FontDifferenceChangeItem other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ChangeType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Category!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontDifference_FontDifference_FontDifferencePair : global::System.IEquatable<GetFontDifference_FontDifference_FontDifferencePair>, IGetFontDifference_FontDifference
    {
        public GetFontDifference_FontDifference_FontDifferencePair(
            string severity,
            string fromMd5,
            string toMd5,
            System.Collections.Generic.IReadOnlyList<IGetFontDifference_FontDifference_Changes> changes)
        {
            this.Severity = severity;
            this.FromMd5 = fromMd5;
            this.ToMd5 = toMd5;
            this.Changes = changes;
        }

        public string Severity { get; }

        public string FromMd5 { get; }

        public string ToMd5 { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFontDifference_FontDifference_Changes> Changes { get; }

        public virtual bool Equals(GetFontDifference_FontDifference_FontDifferencePair? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Severity, other.Severity) &&
                object.Equals(FromMd5, other.FromMd5) &&
                object.Equals(ToMd5, other.ToMd5) &&
                object.Equals(Changes, other.Changes);
        }

        public override bool Equals(object? obj) => obj is GetFontDifference_FontDifference_FontDifferencePair other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Severity!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(FromMd5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ToMd5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontDifference_FontDifference_Changes>>.Default.GetHashCode(Changes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_FamilyConnection : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_FamilyConnection>, IGetFontProjectAllStyles_GetAsset_Families
    {
        public GetFontProjectAllStyles_GetAsset_Families_FamilyConnection(
            System.Int32 totalCount,
            IGetFontProjectAllStyles_GetAsset_Families_PageInfo pageInfo,
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes> nodes,
            System.String __typename)
        {
            this.TotalCount = totalCount;
            this.PageInfo = pageInfo;
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Int32 TotalCount { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_PageInfo PageInfo { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_PageInfo>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry(
            System.String name)
        {
            this.Name = name;
        }

        public System.String Name { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry_1(
            System.String name)
        {
            this.Name = name;
        }

        public System.String Name { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_Foundry_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily, IGetFontProjectAllStyles_GetAsset_Families_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily(
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry foundry,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles styles,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Foundry = foundry;
            this.Styles = styles;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry Foundry { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles Styles { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Foundry, other.Foundry) &&
                object.Equals(Styles, other.Styles) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry>.Default.GetHashCode(Foundry!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles>.Default.GetHashCode(Styles!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily, IGetFontProjectAllStyles_GetAsset_Families_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily(
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1 foundry,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1 styles,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Foundry = foundry;
            this.Styles = styles;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1 Foundry { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1 Styles { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Foundry, other.Foundry) &&
                object.Equals(Styles, other.Styles) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Foundry_1>.Default.GetHashCode(Foundry!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1>.Default.GetHashCode(Styles!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus(
            System.Collections.Generic.IReadOnlyList<BYOFFontAccess> accesses,
            System.Boolean? isAccessRequested)
        {
            this.Accesses = accesses;
            this.IsAccessRequested = isAccessRequested;
        }

        public System.Collections.Generic.IReadOnlyList<BYOFFontAccess> Accesses { get; }

        public System.Boolean? IsAccessRequested { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Accesses, other.Accesses) &&
                object.Equals(IsAccessRequested, other.IsAccessRequested);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<BYOFFontAccess>>.Default.GetHashCode(Accesses!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsAccessRequested!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus_1(
            System.Collections.Generic.IReadOnlyList<BYOFFontAccess> accesses,
            System.Boolean? isAccessRequested)
        {
            this.Accesses = accesses;
            this.IsAccessRequested = isAccessRequested;
        }

        public System.Collections.Generic.IReadOnlyList<BYOFFontAccess> Accesses { get; }

        public System.Boolean? IsAccessRequested { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Accesses, other.Accesses) &&
                object.Equals(IsAccessRequested, other.IsAccessRequested);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<BYOFFontAccess>>.Default.GetHashCode(Accesses!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsAccessRequested!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo(
            System.Int32 weight,
            System.String stretch,
            System.String style)
        {
            this.Weight = weight;
            this.Stretch = stretch;
            this.Style = style;
        }

        public System.Int32 Weight { get; }

        public System.String Stretch { get; }

        public System.String Style { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Weight, other.Weight) &&
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_1(
            System.Int32 weight,
            System.String stretch,
            System.String style)
        {
            this.Weight = weight;
            this.Stretch = stretch;
            this.Style = style;
        }

        public System.Int32 Weight { get; }

        public System.String Stretch { get; }

        public System.String Style { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Weight, other.Weight) &&
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_2 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_2>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_2(
            System.Int32 weight,
            System.String stretch,
            System.String style)
        {
            this.Weight = weight;
            this.Stretch = stretch;
            this.Style = style;
        }

        public System.Int32 Weight { get; }

        public System.String Stretch { get; }

        public System.String Style { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Weight, other.Weight) &&
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_3(
            System.Int32 weight,
            System.String stretch,
            System.String style)
        {
            this.Weight = weight;
            this.Stretch = stretch;
            this.Style = style;
        }

        public System.Int32 Weight { get; }

        public System.String Stretch { get; }

        public System.String Style { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Weight, other.Weight) &&
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_ClassificationInfo_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle(
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus accessRequestStatus,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification classification,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations variations,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessRequestStatus = accessRequestStatus;
            this.Classification = classification;
            this.Variations = variations;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus AccessRequestStatus { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification Classification { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations Variations { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessRequestStatus, other.AccessRequestStatus) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(Variations, other.Variations) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus>.Default.GetHashCode(AccessRequestStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations>.Default.GetHashCode(Variations!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1(
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1 accessRequestStatus,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2 classification,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2 variations,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AccessRequestStatus = accessRequestStatus;
            this.Classification = classification;
            this.Variations = variations;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1 AccessRequestStatus { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2 Classification { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2 Variations { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AccessRequestStatus, other.AccessRequestStatus) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(Variations, other.Variations) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_ImportedStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_AccessRequestStatus_1>.Default.GetHashCode(AccessRequestStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_2>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2>.Default.GetHashCode(Variations!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle(
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1 classification,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1 variations,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Classification = classification;
            this.Variations = variations;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1 Variations { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(Variations, other.Variations) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_1>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1>.Default.GetHashCode(Variations!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1(
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3 classification,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3 variations,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Classification = classification;
            this.Variations = variations;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3 Classification { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3 Variations { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(Variations, other.Variations) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_InventoryStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Classification_3>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3>.Default.GetHashCode(Variations!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_1(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_2 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_2>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_2(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_3(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_4 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_4>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_4(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_4? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_4 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_5 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_5>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_5(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_5? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_5 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_6 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_6>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_6(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_6? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_6 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_7 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_7>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_7(
            System.String activationState)
        {
            this.ActivationState = activationState;
        }

        public System.String ActivationState { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_7? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_ActivatedStatus_7 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
            System.String id,
            System.String pimId,
            System.String name,
            System.String md5,
            System.String psName,
            System.String fontSenseId,
            System.String format,
            System.String version,
            System.Int32? glyphCount,
            System.String variety,
            System.String upgradeNote,
            System.String materialNumber,
            System.Boolean? isCustom,
            System.Guid? globalCustomerId,
            System.String channel,
            System.DateTimeOffset? expiryDate,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus activatedStatus,
            System.Boolean? isUnavailable,
            ImportScope? importScope,
            System.String __typename)
        {
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.ActivatedStatus = activatedStatus;
            this.IsUnavailable = isUnavailable;
            this.ImportScope = importScope;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String PimId { get; }

        public System.String Name { get; }

        public System.String Md5 { get; }

        public System.String PsName { get; }

        public System.String FontSenseId { get; }

        public System.String Format { get; }

        public System.String Version { get; }

        public System.Int32? GlyphCount { get; }

        public System.String Variety { get; }

        public System.String UpgradeNote { get; }

        public System.String MaterialNumber { get; }

        public System.Boolean? IsCustom { get; }

        public System.Guid? GlobalCustomerId { get; }

        public System.String Channel { get; }

        public System.DateTimeOffset? ExpiryDate { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        public System.Boolean? IsUnavailable { get; }

        public ImportScope? ImportScope { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(IsUnavailable, other.IsUnavailable) &&
                object.Equals(ImportScope, other.ImportScope) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsUnavailable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<ImportScope?>.Default.GetHashCode(ImportScope!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1(
            System.String id,
            System.String pimId,
            System.String name,
            System.String md5,
            System.String psName,
            System.String fontSenseId,
            System.String format,
            System.String version,
            System.Int32? glyphCount,
            System.String variety,
            System.String upgradeNote,
            System.String materialNumber,
            System.Boolean? isCustom,
            System.Guid? globalCustomerId,
            System.String channel,
            System.DateTimeOffset? expiryDate,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2 activatedStatus,
            System.Boolean? isUnavailable,
            ImportScope? importScope,
            System.String __typename)
        {
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.ActivatedStatus = activatedStatus;
            this.IsUnavailable = isUnavailable;
            this.ImportScope = importScope;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String PimId { get; }

        public System.String Name { get; }

        public System.String Md5 { get; }

        public System.String PsName { get; }

        public System.String FontSenseId { get; }

        public System.String Format { get; }

        public System.String Version { get; }

        public System.Int32? GlyphCount { get; }

        public System.String Variety { get; }

        public System.String UpgradeNote { get; }

        public System.String MaterialNumber { get; }

        public System.Boolean? IsCustom { get; }

        public System.Guid? GlobalCustomerId { get; }

        public System.String Channel { get; }

        public System.DateTimeOffset? ExpiryDate { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2 ActivatedStatus { get; }

        public System.Boolean? IsUnavailable { get; }

        public ImportScope? ImportScope { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(IsUnavailable, other.IsUnavailable) &&
                object.Equals(ImportScope, other.ImportScope) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_2>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsUnavailable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<ImportScope?>.Default.GetHashCode(ImportScope!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3(
            System.String id,
            System.String pimId,
            System.String name,
            System.String md5,
            System.String psName,
            System.String fontSenseId,
            System.String format,
            System.String version,
            System.Int32? glyphCount,
            System.String variety,
            System.String upgradeNote,
            System.String materialNumber,
            System.Boolean? isCustom,
            System.Guid? globalCustomerId,
            System.String channel,
            System.DateTimeOffset? expiryDate,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6 activatedStatus,
            System.Boolean? isUnavailable,
            ImportScope? importScope,
            System.String __typename)
        {
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.ActivatedStatus = activatedStatus;
            this.IsUnavailable = isUnavailable;
            this.ImportScope = importScope;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String PimId { get; }

        public System.String Name { get; }

        public System.String Md5 { get; }

        public System.String PsName { get; }

        public System.String FontSenseId { get; }

        public System.String Format { get; }

        public System.String Version { get; }

        public System.Int32? GlyphCount { get; }

        public System.String Variety { get; }

        public System.String UpgradeNote { get; }

        public System.String MaterialNumber { get; }

        public System.Boolean? IsCustom { get; }

        public System.Guid? GlobalCustomerId { get; }

        public System.String Channel { get; }

        public System.DateTimeOffset? ExpiryDate { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6 ActivatedStatus { get; }

        public System.Boolean? IsUnavailable { get; }

        public ImportScope? ImportScope { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(IsUnavailable, other.IsUnavailable) &&
                object.Equals(ImportScope, other.ImportScope) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_6>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsUnavailable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<ImportScope?>.Default.GetHashCode(ImportScope!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            System.String id,
            System.String pimId,
            System.String name,
            System.String md5,
            System.String psName,
            System.String fontSenseId,
            System.String format,
            System.String version,
            System.Int32? glyphCount,
            System.String variety,
            System.String upgradeNote,
            System.String materialNumber,
            System.Boolean? isCustom,
            System.Guid? globalCustomerId,
            System.String typographicSubFamilyName,
            System.String typographyFamilyName,
            System.String channel,
            System.DateTimeOffset? expiryDate,
            System.Guid? variationIdentifier,
            System.Int32? versionSequence,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1 activatedStatus,
            System.Boolean? isUnavailable,
            System.String __typename)
        {
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.TypographicSubFamilyName = typographicSubFamilyName;
            this.TypographyFamilyName = typographyFamilyName;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.VariationIdentifier = variationIdentifier;
            this.VersionSequence = versionSequence;
            this.ActivatedStatus = activatedStatus;
            this.IsUnavailable = isUnavailable;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String PimId { get; }

        public System.String Name { get; }

        public System.String Md5 { get; }

        public System.String PsName { get; }

        public System.String FontSenseId { get; }

        public System.String Format { get; }

        public System.String Version { get; }

        public System.Int32? GlyphCount { get; }

        public System.String Variety { get; }

        public System.String UpgradeNote { get; }

        public System.String MaterialNumber { get; }

        public System.Boolean? IsCustom { get; }

        public System.Guid? GlobalCustomerId { get; }

        public System.String TypographicSubFamilyName { get; }

        public System.String TypographyFamilyName { get; }

        public System.String Channel { get; }

        public System.DateTimeOffset? ExpiryDate { get; }

        public System.Guid? VariationIdentifier { get; }

        public System.Int32? VersionSequence { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1 ActivatedStatus { get; }

        public System.Boolean? IsUnavailable { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(TypographicSubFamilyName, other.TypographicSubFamilyName) &&
                object.Equals(TypographyFamilyName, other.TypographyFamilyName) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(VariationIdentifier, other.VariationIdentifier) &&
                object.Equals(VersionSequence, other.VersionSequence) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(IsUnavailable, other.IsUnavailable) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(TypographicSubFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(TypographyFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(VariationIdentifier!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(VersionSequence!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_1>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsUnavailable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3(
            System.String id,
            System.String pimId,
            System.String name,
            System.String md5,
            System.String psName,
            System.String fontSenseId,
            System.String format,
            System.String version,
            System.Int32? glyphCount,
            System.String variety,
            System.String upgradeNote,
            System.String materialNumber,
            System.Boolean? isCustom,
            System.Guid? globalCustomerId,
            System.String typographicSubFamilyName,
            System.String typographyFamilyName,
            System.String channel,
            System.DateTimeOffset? expiryDate,
            System.Guid? variationIdentifier,
            System.Int32? versionSequence,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7 activatedStatus,
            System.Boolean? isUnavailable,
            System.String __typename)
        {
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.TypographicSubFamilyName = typographicSubFamilyName;
            this.TypographyFamilyName = typographyFamilyName;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.VariationIdentifier = variationIdentifier;
            this.VersionSequence = versionSequence;
            this.ActivatedStatus = activatedStatus;
            this.IsUnavailable = isUnavailable;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String PimId { get; }

        public System.String Name { get; }

        public System.String Md5 { get; }

        public System.String PsName { get; }

        public System.String FontSenseId { get; }

        public System.String Format { get; }

        public System.String Version { get; }

        public System.Int32? GlyphCount { get; }

        public System.String Variety { get; }

        public System.String UpgradeNote { get; }

        public System.String MaterialNumber { get; }

        public System.Boolean? IsCustom { get; }

        public System.Guid? GlobalCustomerId { get; }

        public System.String TypographicSubFamilyName { get; }

        public System.String TypographyFamilyName { get; }

        public System.String Channel { get; }

        public System.DateTimeOffset? ExpiryDate { get; }

        public System.Guid? VariationIdentifier { get; }

        public System.Int32? VersionSequence { get; }

        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7 ActivatedStatus { get; }

        public System.Boolean? IsUnavailable { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(TypographicSubFamilyName, other.TypographicSubFamilyName) &&
                object.Equals(TypographyFamilyName, other.TypographyFamilyName) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(VariationIdentifier, other.VariationIdentifier) &&
                object.Equals(VersionSequence, other.VersionSequence) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus) &&
                object.Equals(IsUnavailable, other.IsUnavailable) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(TypographicSubFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(TypographyFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.GetHashCode(VariationIdentifier!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(VersionSequence!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_7>.Default.GetHashCode(ActivatedStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsUnavailable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes> nodes,
            System.String __typename)
        {
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_1(
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1> nodes,
            System.String __typename)
        {
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_2 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_2>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_2
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_2(
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2> nodes,
            System.String __typename)
        {
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_3 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_3>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_3
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_3(
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3> nodes,
            System.String __typename)
        {
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_VariationConnection_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_3>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection(
            System.Int32 totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes> nodes,
            System.String __typename)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Int32 TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection_1 : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection_1>, IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_1
    {
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection_1(
            System.Int32 totalCount,
            System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1> nodes,
            System.String __typename)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
            this.__typename = __typename;
        }

        public System.Int32 TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1> Nodes { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_StyleConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_1>>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Families_PageInfo_PageInfo : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Families_PageInfo_PageInfo>, IGetFontProjectAllStyles_GetAsset_Families_PageInfo
    {
        public GetFontProjectAllStyles_GetAsset_Families_PageInfo_PageInfo(
            System.Int32 pageNum,
            System.Int32 pageSize,
            System.Boolean hasNextPage)
        {
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
        }

        public System.Int32 PageNum { get; }

        public System.Int32 PageSize { get; }

        public System.Boolean HasNextPage { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Families_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Families_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(HasNextPage!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_Folder : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_Folder>, IGetFontProjectAllStyles_GetAsset
    {
        public GetFontProjectAllStyles_GetAsset_Folder(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_Folder? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_Folder other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_FontList : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_FontList>, IGetFontProjectAllStyles_GetAsset
    {
        public GetFontProjectAllStyles_GetAsset_FontList(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_FontList? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_FontList other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_FontProject : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_FontProject>, IGetFontProjectAllStyles_GetAsset_FontProject, IGetFontProjectAllStyles_GetAsset
    {
        public GetFontProjectAllStyles_GetAsset_FontProject(
            System.String __typename,
            System.String id,
            System.String name,
            IGetFontProjectAllStyles_GetAsset_Families families)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Name = name;
            this.Families = families;
        }

        public System.String __typename { get; }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectAllStyles_GetAsset_Families Families { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_FontProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Families, other.Families);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_FontProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectAllStyles_GetAsset_Families>.Default.GetHashCode(Families!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectAllStyles_GetAsset_WebProject : global::System.IEquatable<GetFontProjectAllStyles_GetAsset_WebProject>, IGetFontProjectAllStyles_GetAsset
    {
        public GetFontProjectAllStyles_GetAsset_WebProject(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetFontProjectAllStyles_GetAsset_WebProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectAllStyles_GetAsset_WebProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_CreatedBy_UserProfile : global::System.IEquatable<GetFontProjectDetails_GetAsset_CreatedBy_UserProfile>, IGetFontProjectDetails_GetAsset_CreatedBy
    {
        public GetFontProjectDetails_GetAsset_CreatedBy_UserProfile(
            System.Nullable<System.Guid> id,
            IGetFontProjectDetails_GetAsset_CreatedBy_User user)
        {
            this.Id = id;
            this.User = user;
        }

        public System.Nullable<System.Guid> Id { get; }

        public IGetFontProjectDetails_GetAsset_CreatedBy_User User { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_CreatedBy_UserProfile? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(User, other.User);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_CreatedBy_UserProfile other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Guid>>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_CreatedBy_User>.Default.GetHashCode(User!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_CreatedBy_User_User : global::System.IEquatable<GetFontProjectDetails_GetAsset_CreatedBy_User_User>, IGetFontProjectDetails_GetAsset_CreatedBy_User
    {
        public GetFontProjectDetails_GetAsset_CreatedBy_User_User(
            System.String firstName,
            System.String lastName)
        {
            this.FirstName = firstName;
            this.LastName = lastName;
        }

        public System.String FirstName { get; }

        public System.String LastName { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_CreatedBy_User_User? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(FirstName, other.FirstName) &&
                object.Equals(LastName, other.LastName);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_CreatedBy_User_User other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FirstName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(LastName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_Folder : global::System.IEquatable<GetFontProjectDetails_GetAsset_Folder>, IGetFontProjectDetails_GetAsset
    {
        public GetFontProjectDetails_GetAsset_Folder()
        {
        }

        public System.Collections.Generic.IReadOnlyList<System.Int32> AccessIds { get; }

        public AssetType AssetType { get; }

        public IGetFontProjectDetails_GetAsset_CreatedBy CreatedBy { get; }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectDetails_GetAsset_Settings Settings { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_Folder? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(CreatedBy, other.CreatedBy) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Settings, other.Settings);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_Folder other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.Int32>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_CreatedBy>.Default.GetHashCode(CreatedBy!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_Settings>.Default.GetHashCode(Settings!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_FontList : global::System.IEquatable<GetFontProjectDetails_GetAsset_FontList>, IGetFontProjectDetails_GetAsset
    {
        public GetFontProjectDetails_GetAsset_FontList()
        {
        }

        public System.Collections.Generic.IReadOnlyList<System.Int32> AccessIds { get; }

        public AssetType AssetType { get; }

        public IGetFontProjectDetails_GetAsset_CreatedBy CreatedBy { get; }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectDetails_GetAsset_Settings Settings { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_FontList? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(CreatedBy, other.CreatedBy) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Settings, other.Settings);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_FontList other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.Int32>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_CreatedBy>.Default.GetHashCode(CreatedBy!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_Settings>.Default.GetHashCode(Settings!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_FontProject : global::System.IEquatable<GetFontProjectDetails_GetAsset_FontProject>, IGetFontProjectDetails_GetAsset_FontProject, IGetFontProjectDetails_GetAsset
    {
        public GetFontProjectDetails_GetAsset_FontProject(
            System.String id,
            System.String name,
            AssetType assetType,
            System.Collections.Generic.IReadOnlyList<System.Int32> accessIds,
            IGetFontProjectDetails_GetAsset_CreatedBy createdBy,
            IGetFontProjectDetails_GetAsset_Settings settings)
        {
            this.Id = id;
            this.Name = name;
            this.AssetType = assetType;
            this.AccessIds = accessIds;
            this.CreatedBy = createdBy;
            this.Settings = settings;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public AssetType AssetType { get; }

        public System.Collections.Generic.IReadOnlyList<System.Int32> AccessIds { get; }

        public IGetFontProjectDetails_GetAsset_CreatedBy CreatedBy { get; }

        public IGetFontProjectDetails_GetAsset_Settings Settings { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_FontProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(CreatedBy, other.CreatedBy) &&
                object.Equals(Settings, other.Settings);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_FontProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.Int32>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_CreatedBy>.Default.GetHashCode(CreatedBy!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_Settings>.Default.GetHashCode(Settings!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_Settings_ProjectSettings : global::System.IEquatable<GetFontProjectDetails_GetAsset_Settings_ProjectSettings>, IGetFontProjectDetails_GetAsset_Settings
    {
        public GetFontProjectDetails_GetAsset_Settings_ProjectSettings(
            System.Nullable<ProjectStatus> status,
            System.Nullable<System.Boolean> autoActivateFontsForMembers,
            System.Nullable<System.Boolean> allowFontAdditionsByCollaborators,
            System.Nullable<System.Boolean> allowFontImportsByCollaborators,
            System.Nullable<System.Boolean> allowFontDownloadsByCollaborators,
            System.Nullable<System.Boolean> enableProjectLevelImportedFonts,
            System.Nullable<System.DateTimeOffset> expiryDate,
            System.Nullable<System.DateTimeOffset> publishedAt,
            System.Nullable<System.DateTimeOffset> archivedAt)
        {
            this.Status = status;
            this.AutoActivateFontsForMembers = autoActivateFontsForMembers;
            this.AllowFontAdditionsByCollaborators = allowFontAdditionsByCollaborators;
            this.AllowFontImportsByCollaborators = allowFontImportsByCollaborators;
            this.AllowFontDownloadsByCollaborators = allowFontDownloadsByCollaborators;
            this.EnableProjectLevelImportedFonts = enableProjectLevelImportedFonts;
            this.ExpiryDate = expiryDate;
            this.PublishedAt = publishedAt;
            this.ArchivedAt = archivedAt;
        }

        public System.Nullable<ProjectStatus> Status { get; }

        public System.Nullable<System.Boolean> AutoActivateFontsForMembers { get; }

        public System.Nullable<System.Boolean> AllowFontAdditionsByCollaborators { get; }

        public System.Nullable<System.Boolean> AllowFontImportsByCollaborators { get; }

        public System.Nullable<System.Boolean> AllowFontDownloadsByCollaborators { get; }

        public System.Nullable<System.Boolean> EnableProjectLevelImportedFonts { get; }

        public System.Nullable<System.DateTimeOffset> ExpiryDate { get; }

        public System.Nullable<System.DateTimeOffset> PublishedAt { get; }

        public System.Nullable<System.DateTimeOffset> ArchivedAt { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_Settings_ProjectSettings? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Status, other.Status) &&
                object.Equals(AutoActivateFontsForMembers, other.AutoActivateFontsForMembers) &&
                object.Equals(AllowFontAdditionsByCollaborators, other.AllowFontAdditionsByCollaborators) &&
                object.Equals(AllowFontImportsByCollaborators, other.AllowFontImportsByCollaborators) &&
                object.Equals(AllowFontDownloadsByCollaborators, other.AllowFontDownloadsByCollaborators) &&
                object.Equals(EnableProjectLevelImportedFonts, other.EnableProjectLevelImportedFonts) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(PublishedAt, other.PublishedAt) &&
                object.Equals(ArchivedAt, other.ArchivedAt);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_Settings_ProjectSettings other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<ProjectStatus>>.Default.GetHashCode(Status!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(AutoActivateFontsForMembers!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(AllowFontAdditionsByCollaborators!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(AllowFontImportsByCollaborators!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(AllowFontDownloadsByCollaborators!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(EnableProjectLevelImportedFonts!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(PublishedAt!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(ArchivedAt!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetFontProjectDetails_GetAsset_WebProject : global::System.IEquatable<GetFontProjectDetails_GetAsset_WebProject>, IGetFontProjectDetails_GetAsset
    {
        public GetFontProjectDetails_GetAsset_WebProject()
        {
        }

        public System.Collections.Generic.IReadOnlyList<System.Int32> AccessIds { get; }

        public AssetType AssetType { get; }

        public IGetFontProjectDetails_GetAsset_CreatedBy CreatedBy { get; }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetFontProjectDetails_GetAsset_Settings Settings { get; }

        public virtual bool Equals(GetFontProjectDetails_GetAsset_WebProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(AccessIds, other.AccessIds) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(CreatedBy, other.CreatedBy) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Settings, other.Settings);
        }

        public override bool Equals(object? obj) => obj is GetFontProjectDetails_GetAsset_WebProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.Int32>>.Default.GetHashCode(AccessIds!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_CreatedBy>.Default.GetHashCode(CreatedBy!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetFontProjectDetails_GetAsset_Settings>.Default.GetHashCode(Settings!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Customer_Customer : global::System.IEquatable<GetProfileData_GetProfile_Customer_Customer>, IGetProfileData_GetProfile_Customer
    {
        public GetProfileData_GetProfile_Customer_Customer(
            System.String id,
            System.String name,
            IGetProfileData_GetProfile_Customer_Entitlement entitlement,
            IGetProfileData_GetProfile_Customer_Settings settings,
            System.Boolean isTrial,
            ProductType productType,
            System.String customLogoUrl,
            System.String displayName,
            System.Nullable<System.Double> customLogoUploadedAt)
        {
            this.Id = id;
            this.Name = name;
            this.Entitlement = entitlement;
            this.Settings = settings;
            this.IsTrial = isTrial;
            this.ProductType = productType;
            this.CustomLogoUrl = customLogoUrl;
            this.DisplayName = displayName;
            this.CustomLogoUploadedAt = customLogoUploadedAt;
        }

        public System.String Id { get; }

        public System.String Name { get; }

        public IGetProfileData_GetProfile_Customer_Entitlement Entitlement { get; }

        public IGetProfileData_GetProfile_Customer_Settings Settings { get; }

        public System.Boolean IsTrial { get; }

        public ProductType ProductType { get; }

        public System.String CustomLogoUrl { get; }

        public System.String DisplayName { get; }

        public System.Nullable<System.Double> CustomLogoUploadedAt { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Customer_Customer? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Entitlement, other.Entitlement) &&
                object.Equals(Settings, other.Settings) &&
                object.Equals(IsTrial, other.IsTrial) &&
                object.Equals(ProductType, other.ProductType) &&
                object.Equals(CustomLogoUrl, other.CustomLogoUrl) &&
                object.Equals(DisplayName, other.DisplayName) &&
                object.Equals(CustomLogoUploadedAt, other.CustomLogoUploadedAt);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Customer_Customer other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_Customer_Entitlement>.Default.GetHashCode(Entitlement!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_Customer_Settings>.Default.GetHashCode(Settings!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsTrial!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<ProductType>.Default.GetHashCode(ProductType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(CustomLogoUrl!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(DisplayName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Double>>.Default.GetHashCode(CustomLogoUploadedAt!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Customer_Entitlement_Entitlement : global::System.IEquatable<GetProfileData_GetProfile_Customer_Entitlement_Entitlement>, IGetProfileData_GetProfile_Customer_Entitlement
    {
        public GetProfileData_GetProfile_Customer_Entitlement_Entitlement(
            System.Int32 seatsAvailable,
            System.Boolean allowImportedFonts,
            System.Boolean isLicenseManagementEnabled,
            System.Boolean allowDownload,
            System.Boolean allowWebFontAccess,
            System.Int32 pageViewLimit,
            System.Int32 webImpressionLimit,
            System.Boolean allowSelfHostingKits,
            System.Nullable<System.Boolean> isAISearchEnabled,
            System.Nullable<System.Boolean> isWhatTheFontEnabled,
            System.Nullable<System.Boolean> isFontBridgeEnabled,
            System.Int32 fontBridgeSeatCount)
        {
            this.SeatsAvailable = seatsAvailable;
            this.AllowImportedFonts = allowImportedFonts;
            this.IsLicenseManagementEnabled = isLicenseManagementEnabled;
            this.AllowDownload = allowDownload;
            this.AllowWebFontAccess = allowWebFontAccess;
            this.PageViewLimit = pageViewLimit;
            this.WebImpressionLimit = webImpressionLimit;
            this.AllowSelfHostingKits = allowSelfHostingKits;
            this.IsAISearchEnabled = isAISearchEnabled;
            this.IsWhatTheFontEnabled = isWhatTheFontEnabled;
            this.IsFontBridgeEnabled = isFontBridgeEnabled;
            this.FontBridgeSeatCount = fontBridgeSeatCount;
        }

        public System.Int32 SeatsAvailable { get; }

        public System.Boolean AllowImportedFonts { get; }

        public System.Boolean IsLicenseManagementEnabled { get; }

        public System.Boolean AllowDownload { get; }

        public System.Boolean AllowWebFontAccess { get; }

        public System.Int32 PageViewLimit { get; }

        public System.Int32 WebImpressionLimit { get; }

        public System.Boolean AllowSelfHostingKits { get; }

        public System.Nullable<System.Boolean> IsAISearchEnabled { get; }

        public System.Nullable<System.Boolean> IsWhatTheFontEnabled { get; }

        public System.Nullable<System.Boolean> IsFontBridgeEnabled { get; }

        public System.Int32 FontBridgeSeatCount { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Customer_Entitlement_Entitlement? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(SeatsAvailable, other.SeatsAvailable) &&
                object.Equals(AllowImportedFonts, other.AllowImportedFonts) &&
                object.Equals(IsLicenseManagementEnabled, other.IsLicenseManagementEnabled) &&
                object.Equals(AllowDownload, other.AllowDownload) &&
                object.Equals(AllowWebFontAccess, other.AllowWebFontAccess) &&
                object.Equals(PageViewLimit, other.PageViewLimit) &&
                object.Equals(WebImpressionLimit, other.WebImpressionLimit) &&
                object.Equals(AllowSelfHostingKits, other.AllowSelfHostingKits) &&
                object.Equals(IsAISearchEnabled, other.IsAISearchEnabled) &&
                object.Equals(IsWhatTheFontEnabled, other.IsWhatTheFontEnabled) &&
                object.Equals(IsFontBridgeEnabled, other.IsFontBridgeEnabled) &&
                object.Equals(FontBridgeSeatCount, other.FontBridgeSeatCount);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Customer_Entitlement_Entitlement other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(SeatsAvailable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(AllowImportedFonts!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsLicenseManagementEnabled!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(AllowDownload!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(AllowWebFontAccess!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageViewLimit!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(WebImpressionLimit!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(AllowSelfHostingKits!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(IsAISearchEnabled!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(IsWhatTheFontEnabled!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(IsFontBridgeEnabled!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(FontBridgeSeatCount!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Customer_Settings_CustomerSettings : global::System.IEquatable<GetProfileData_GetProfile_Customer_Settings_CustomerSettings>, IGetProfileData_GetProfile_Customer_Settings
    {
        public GetProfileData_GetProfile_Customer_Settings_CustomerSettings(
            System.Nullable<System.Boolean> allowFontFormatSelectionInFontList,
            System.Boolean isProjectManagementEnabled,
            System.Nullable<System.Boolean> isSSOEnabled,
            System.Boolean shareIntentForProduction,
            System.Boolean markUnmarkFontsAsProduction)
        {
            this.AllowFontFormatSelectionInFontList = allowFontFormatSelectionInFontList;
            this.IsProjectManagementEnabled = isProjectManagementEnabled;
            this.IsSSOEnabled = isSSOEnabled;
            this.ShareIntentForProduction = shareIntentForProduction;
            this.MarkUnmarkFontsAsProduction = markUnmarkFontsAsProduction;
        }

        public System.Nullable<System.Boolean> AllowFontFormatSelectionInFontList { get; }

        public System.Boolean IsProjectManagementEnabled { get; }

        public System.Nullable<System.Boolean> IsSSOEnabled { get; }

        public System.Boolean ShareIntentForProduction { get; }

        public System.Boolean MarkUnmarkFontsAsProduction { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Customer_Settings_CustomerSettings? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(AllowFontFormatSelectionInFontList, other.AllowFontFormatSelectionInFontList) &&
                object.Equals(IsProjectManagementEnabled, other.IsProjectManagementEnabled) &&
                object.Equals(IsSSOEnabled, other.IsSSOEnabled) &&
                object.Equals(ShareIntentForProduction, other.ShareIntentForProduction) &&
                object.Equals(MarkUnmarkFontsAsProduction, other.MarkUnmarkFontsAsProduction);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Customer_Settings_CustomerSettings other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(AllowFontFormatSelectionInFontList!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsProjectManagementEnabled!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(IsSSOEnabled!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(ShareIntentForProduction!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(MarkUnmarkFontsAsProduction!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Preference_NotificationPreferences_Preferences : global::System.IEquatable<GetProfileData_GetProfile_Preference_NotificationPreferences_Preferences>, IGetProfileData_GetProfile_Preference_NotificationPreferences
    {
        public GetProfileData_GetProfile_Preference_NotificationPreferences_Preferences(
            System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows> rows)
        {
            this.Rows = rows;
        }

        public System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows> Rows { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Preference_NotificationPreferences_Preferences? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Rows, other.Rows);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Preference_NotificationPreferences_Preferences other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows>>.Default.GetHashCode(Rows!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels_PreferenceChannel : global::System.IEquatable<GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels_PreferenceChannel>, IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels
    {
        public GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels_PreferenceChannel(
            System.Boolean applicable,
            Channel channel,
            ChannelState state)
        {
            this.Applicable = applicable;
            this.Channel = channel;
            this.State = state;
        }

        public System.Boolean Applicable { get; }

        public Channel Channel { get; }

        public ChannelState State { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels_PreferenceChannel? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Applicable, other.Applicable) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(State, other.State);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels_PreferenceChannel other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(Applicable!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<Channel>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<ChannelState>.Default.GetHashCode(State!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_PreferenceRow : global::System.IEquatable<GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_PreferenceRow>, IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows
    {
        public GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_PreferenceRow(
            System.String categoryName,
            System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels> channels,
            System.String preferenceCode,
            System.String subCategoryName,
            System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles> subToggles,
            System.Collections.Generic.IReadOnlyList<System.String> whatsIncluded)
        {
            this.CategoryName = categoryName;
            this.Channels = channels;
            this.PreferenceCode = preferenceCode;
            this.SubCategoryName = subCategoryName;
            this.SubToggles = subToggles;
            this.WhatsIncluded = whatsIncluded;
        }

        public System.String CategoryName { get; }

        public System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels> Channels { get; }

        public System.String PreferenceCode { get; }

        public System.String SubCategoryName { get; }

        public System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles> SubToggles { get; }

        public System.Collections.Generic.IReadOnlyList<System.String> WhatsIncluded { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_PreferenceRow? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(CategoryName, other.CategoryName) &&
                object.Equals(Channels, other.Channels) &&
                object.Equals(PreferenceCode, other.PreferenceCode) &&
                object.Equals(SubCategoryName, other.SubCategoryName) &&
                object.Equals(SubToggles, other.SubToggles) &&
                object.Equals(WhatsIncluded, other.WhatsIncluded);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_PreferenceRow other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(CategoryName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels>>.Default.GetHashCode(Channels!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(PreferenceCode!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(SubCategoryName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles>>.Default.GetHashCode(SubToggles!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String>>.Default.GetHashCode(WhatsIncluded!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles_PreferenceSubToggle : global::System.IEquatable<GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles_PreferenceSubToggle>, IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles
    {
        public GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles_PreferenceSubToggle(
            System.String eventCode,
            ChannelState state,
            System.String triggerCode)
        {
            this.EventCode = eventCode;
            this.State = state;
            this.TriggerCode = triggerCode;
        }

        public System.String EventCode { get; }

        public ChannelState State { get; }

        public System.String TriggerCode { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles_PreferenceSubToggle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(EventCode, other.EventCode) &&
                object.Equals(State, other.State) &&
                object.Equals(TriggerCode, other.TriggerCode);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles_PreferenceSubToggle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(EventCode!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<ChannelState>.Default.GetHashCode(State!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(TriggerCode!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Preference_UserPreference : global::System.IEquatable<GetProfileData_GetProfile_Preference_UserPreference>, IGetProfileData_GetProfile_Preference
    {
        public GetProfileData_GetProfile_Preference_UserPreference(
            System.Nullable<AppPreferenceType> appPreference,
            IGetProfileData_GetProfile_Preference_NotificationPreferences notificationPreferences)
        {
            this.AppPreference = appPreference;
            this.NotificationPreferences = notificationPreferences;
        }

        public System.Nullable<AppPreferenceType> AppPreference { get; }

        public IGetProfileData_GetProfile_Preference_NotificationPreferences NotificationPreferences { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Preference_UserPreference? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(AppPreference, other.AppPreference) &&
                object.Equals(NotificationPreferences, other.NotificationPreferences);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Preference_UserPreference other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<AppPreferenceType>>.Default.GetHashCode(AppPreference!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_Preference_NotificationPreferences>.Default.GetHashCode(NotificationPreferences!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Role_PermissionGroups_PermissionGroup : global::System.IEquatable<GetProfileData_GetProfile_Role_PermissionGroups_PermissionGroup>, IGetProfileData_GetProfile_Role_PermissionGroups
    {
        public GetProfileData_GetProfile_Role_PermissionGroups_PermissionGroup(
            System.String name)
        {
            this.Name = name;
        }

        public System.String Name { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Role_PermissionGroups_PermissionGroup? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Role_PermissionGroups_PermissionGroup other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Role_Permissions_Permission : global::System.IEquatable<GetProfileData_GetProfile_Role_Permissions_Permission>, IGetProfileData_GetProfile_Role_Permissions
    {
        public GetProfileData_GetProfile_Role_Permissions_Permission(
            System.Int32 id)
        {
            this.Id = id;
        }

        public System.Int32 Id { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Role_Permissions_Permission? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Role_Permissions_Permission other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Id!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Role_Role : global::System.IEquatable<GetProfileData_GetProfile_Role_Role>, IGetProfileData_GetProfile_Role
    {
        public GetProfileData_GetProfile_Role_Role(
            System.String name,
            System.Guid id,
            System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Role_Permissions> permissions,
            System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Role_PermissionGroups> permissionGroups)
        {
            this.Name = name;
            this.Id = id;
            this.Permissions = permissions;
            this.PermissionGroups = permissionGroups;
        }

        public System.String Name { get; }

        public System.Guid Id { get; }

        public System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Role_Permissions> Permissions { get; }

        public System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Role_PermissionGroups> PermissionGroups { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Role_Role? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Permissions, other.Permissions) &&
                object.Equals(PermissionGroups, other.PermissionGroups);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Role_Role other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Guid>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Role_Permissions>>.Default.GetHashCode(Permissions!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Role_PermissionGroups>>.Default.GetHashCode(PermissionGroups!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_Teams_Team : global::System.IEquatable<GetProfileData_GetProfile_Teams_Team>, IGetProfileData_GetProfile_Teams
    {
        public GetProfileData_GetProfile_Teams_Team(
            System.String id)
        {
            this.Id = id;
        }

        public System.String Id { get; }

        public virtual bool Equals(GetProfileData_GetProfile_Teams_Team? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_Teams_Team other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_UserProfile : global::System.IEquatable<GetProfileData_GetProfile_UserProfile>, IGetProfileData_GetProfile
    {
        public GetProfileData_GetProfile_UserProfile(
            System.Nullable<System.Guid> id,
            System.Boolean isActive,
            System.Nullable<System.Boolean> byofEulaAccepted,
            IGetProfileData_GetProfile_User user,
            System.Nullable<System.DateTimeOffset> tempUserExpiryDate,
            IGetProfileData_GetProfile_Role role,
            IGetProfileData_GetProfile_Customer customer,
            System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Teams> teams,
            IGetProfileData_GetProfile_Preference preference)
        {
            this.Id = id;
            this.IsActive = isActive;
            this.ByofEulaAccepted = byofEulaAccepted;
            this.User = user;
            this.TempUserExpiryDate = tempUserExpiryDate;
            this.Role = role;
            this.Customer = customer;
            this.Teams = teams;
            this.Preference = preference;
        }

        public System.Nullable<System.Guid> Id { get; }

        public System.Boolean IsActive { get; }

        public System.Nullable<System.Boolean> ByofEulaAccepted { get; }

        public IGetProfileData_GetProfile_User User { get; }

        public System.Nullable<System.DateTimeOffset> TempUserExpiryDate { get; }

        public IGetProfileData_GetProfile_Role Role { get; }

        public IGetProfileData_GetProfile_Customer Customer { get; }

        public System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Teams> Teams { get; }

        public IGetProfileData_GetProfile_Preference Preference { get; }

        public virtual bool Equals(GetProfileData_GetProfile_UserProfile? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(IsActive, other.IsActive) &&
                object.Equals(ByofEulaAccepted, other.ByofEulaAccepted) &&
                object.Equals(User, other.User) &&
                object.Equals(TempUserExpiryDate, other.TempUserExpiryDate) &&
                object.Equals(Role, other.Role) &&
                object.Equals(Customer, other.Customer) &&
                object.Equals(Teams, other.Teams) &&
                object.Equals(Preference, other.Preference);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_UserProfile other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Guid>>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsActive!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(ByofEulaAccepted!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_User>.Default.GetHashCode(User!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(TempUserExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_Role>.Default.GetHashCode(Role!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_Customer>.Default.GetHashCode(Customer!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProfileData_GetProfile_Teams>>.Default.GetHashCode(Teams!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProfileData_GetProfile_Preference>.Default.GetHashCode(Preference!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProfileData_GetProfile_User_User : global::System.IEquatable<GetProfileData_GetProfile_User_User>, IGetProfileData_GetProfile_User
    {
        public GetProfileData_GetProfile_User_User(
            System.String email,
            System.String firstName,
            System.Nullable<System.Guid> id,
            System.String lastName,
            System.String jobTitle,
            System.Nullable<System.Boolean> onboardingRequired)
        {
            this.Email = email;
            this.FirstName = firstName;
            this.Id = id;
            this.LastName = lastName;
            this.JobTitle = jobTitle;
            this.OnboardingRequired = onboardingRequired;
        }

        public System.String Email { get; }

        public System.String FirstName { get; }

        public System.Nullable<System.Guid> Id { get; }

        public System.String LastName { get; }

        public System.String JobTitle { get; }

        public System.Nullable<System.Boolean> OnboardingRequired { get; }

        public virtual bool Equals(GetProfileData_GetProfile_User_User? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Email, other.Email) &&
                object.Equals(FirstName, other.FirstName) &&
                object.Equals(Id, other.Id) &&
                object.Equals(LastName, other.LastName) &&
                object.Equals(JobTitle, other.JobTitle) &&
                object.Equals(OnboardingRequired, other.OnboardingRequired);
        }

        public override bool Equals(object? obj) => obj is GetProfileData_GetProfile_User_User other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Email!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(FirstName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Guid>>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(LastName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(JobTitle!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Boolean>>.Default.GetHashCode(OnboardingRequired!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectByDocumentId_GetProjectByDocumentId_ProjectDocumentLink : global::System.IEquatable<GetProjectByDocumentId_GetProjectByDocumentId_ProjectDocumentLink>, IGetProjectByDocumentId_GetProjectByDocumentId
    {
        public GetProjectByDocumentId_GetProjectByDocumentId_ProjectDocumentLink(
            System.String? id,
            System.String? documentId,
            System.String? documentName,
            IGetProjectByDocumentId_GetProjectByDocumentId_Project? project)
        {
            this.Id = id;
            this.DocumentId = documentId;
            this.DocumentName = documentName;
            this.Project = project;
        }

        public System.String? Id { get; }

        public System.String? DocumentId { get; }

        public System.String? DocumentName { get; }

        public IGetProjectByDocumentId_GetProjectByDocumentId_Project? Project { get; }

        public virtual bool Equals(GetProjectByDocumentId_GetProjectByDocumentId_ProjectDocumentLink? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(DocumentId, other.DocumentId) &&
                object.Equals(DocumentName, other.DocumentName) &&
                object.Equals(Project, other.Project);
        }

        public override bool Equals(object? obj) => obj is GetProjectByDocumentId_GetProjectByDocumentId_ProjectDocumentLink other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(DocumentId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(DocumentName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProjectByDocumentId_GetProjectByDocumentId_Project?>.Default.GetHashCode(Project!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectByDocumentId_GetProjectByDocumentId_Project_FontProject : global::System.IEquatable<GetProjectByDocumentId_GetProjectByDocumentId_Project_FontProject>, IGetProjectByDocumentId_GetProjectByDocumentId_Project
    {
        public GetProjectByDocumentId_GetProjectByDocumentId_Project_FontProject(
            System.String? id,
            System.String? name)
        {
            this.Id = id;
            this.Name = name;
        }

        public System.String? Id { get; }

        public System.String? Name { get; }

        public virtual bool Equals(GetProjectByDocumentId_GetProjectByDocumentId_Project_FontProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name);
        }

        public override bool Equals(object? obj) => obj is GetProjectByDocumentId_GetProjectByDocumentId_Project_FontProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatus_GetProfile_Customer_Customer : global::System.IEquatable<GetProjectManagementStatus_GetProfile_Customer_Customer>, IGetProjectManagementStatus_GetProfile_Customer
    {
        public GetProjectManagementStatus_GetProfile_Customer_Customer(
            IGetProjectManagementStatus_GetProfile_Customer_Settings settings)
        {
            this.Settings = settings;
        }

        public IGetProjectManagementStatus_GetProfile_Customer_Settings Settings { get; }

        public virtual bool Equals(GetProjectManagementStatus_GetProfile_Customer_Customer? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Settings, other.Settings);
        }

        public override bool Equals(object? obj) => obj is GetProjectManagementStatus_GetProfile_Customer_Customer other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProjectManagementStatus_GetProfile_Customer_Settings>.Default.GetHashCode(Settings!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatus_GetProfile_Customer_Settings_CustomerSettings : global::System.IEquatable<GetProjectManagementStatus_GetProfile_Customer_Settings_CustomerSettings>, IGetProjectManagementStatus_GetProfile_Customer_Settings
    {
        public GetProjectManagementStatus_GetProfile_Customer_Settings_CustomerSettings(
            System.Boolean isProjectManagementEnabled)
        {
            this.IsProjectManagementEnabled = isProjectManagementEnabled;
        }

        public System.Boolean IsProjectManagementEnabled { get; }

        public virtual bool Equals(GetProjectManagementStatus_GetProfile_Customer_Settings_CustomerSettings? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(IsProjectManagementEnabled, other.IsProjectManagementEnabled);
        }

        public override bool Equals(object? obj) => obj is GetProjectManagementStatus_GetProfile_Customer_Settings_CustomerSettings other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsProjectManagementEnabled!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatus_GetProfile_Role_Permissions_Permission : global::System.IEquatable<GetProjectManagementStatus_GetProfile_Role_Permissions_Permission>, IGetProjectManagementStatus_GetProfile_Role_Permissions
    {
        public GetProjectManagementStatus_GetProfile_Role_Permissions_Permission(
            System.Int32 id)
        {
            this.Id = id;
        }

        public System.Int32 Id { get; }

        public virtual bool Equals(GetProjectManagementStatus_GetProfile_Role_Permissions_Permission? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id);
        }

        public override bool Equals(object? obj) => obj is GetProjectManagementStatus_GetProfile_Role_Permissions_Permission other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Id!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatus_GetProfile_Role_Role : global::System.IEquatable<GetProjectManagementStatus_GetProfile_Role_Role>, IGetProjectManagementStatus_GetProfile_Role
    {
        public GetProjectManagementStatus_GetProfile_Role_Role(
            System.Collections.Generic.IReadOnlyList<IGetProjectManagementStatus_GetProfile_Role_Permissions>? permissions)
        {
            this.Permissions = permissions;
        }

        public System.Collections.Generic.IReadOnlyList<IGetProjectManagementStatus_GetProfile_Role_Permissions>? Permissions { get; }

        public virtual bool Equals(GetProjectManagementStatus_GetProfile_Role_Role? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Permissions, other.Permissions);
        }

        public override bool Equals(object? obj) => obj is GetProjectManagementStatus_GetProfile_Role_Role other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetProjectManagementStatus_GetProfile_Role_Permissions>?>.Default.GetHashCode(Permissions!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetProjectManagementStatus_GetProfile_UserProfile : global::System.IEquatable<GetProjectManagementStatus_GetProfile_UserProfile>, IGetProjectManagementStatus_GetProfile
    {
        public GetProjectManagementStatus_GetProfile_UserProfile(
            System.Nullable<System.Guid> id,
            IGetProjectManagementStatus_GetProfile_Role? role,
            IGetProjectManagementStatus_GetProfile_Customer? customer)
        {
            this.Id = id;
            this.Role = role;
            this.Customer = customer;
        }

        public System.Nullable<System.Guid> Id { get; }

        public IGetProjectManagementStatus_GetProfile_Role? Role { get; }

        public IGetProjectManagementStatus_GetProfile_Customer? Customer { get; }

        public virtual bool Equals(GetProjectManagementStatus_GetProfile_UserProfile? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Role, other.Role) &&
                object.Equals(Customer, other.Customer);
        }

        public override bool Equals(object? obj) => obj is GetProjectManagementStatus_GetProfile_UserProfile other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Guid>>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProjectManagementStatus_GetProfile_Role?>.Default.GetHashCode(Role!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetProjectManagementStatus_GetProfile_Customer?>.Default.GetHashCode(Customer!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_ImportedDesktopVariation>, IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_ImportedDesktopVariation(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_ImportedWebVariation : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_ImportedWebVariation>, IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_ImportedWebVariation(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation>, IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation, IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation(
            System.String __typename,
            System.String id,
            System.String? md5,
            System.String? name,
            System.String? psName,
            System.String? version,
            System.String? format,
            System.String? typographyFamilyName,
            System.String? typographicSubFamilyName,
            IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess? userAccess,
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style? style)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Md5 = md5;
            this.Name = name;
            this.PsName = psName;
            this.Version = version;
            this.Format = format;
            this.TypographyFamilyName = typographyFamilyName;
            this.TypographicSubFamilyName = typographicSubFamilyName;
            this.UserAccess = userAccess;
            this.Style = style;
        }

        public System.String __typename { get; }

        public System.String Id { get; }

        public System.String? Md5 { get; }

        public System.String? Name { get; }

        public System.String? PsName { get; }

        public System.String? Version { get; }

        public System.String? Format { get; }

        public System.String? TypographyFamilyName { get; }

        public System.String? TypographicSubFamilyName { get; }

        public IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess? UserAccess { get; }

        public IGetSimilarFonts_GetSimilarFonts_Nodes_Style? Style { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(Name, other.Name) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(Version, other.Version) &&
                object.Equals(Format, other.Format) &&
                object.Equals(TypographyFamilyName, other.TypographyFamilyName) &&
                object.Equals(TypographicSubFamilyName, other.TypographicSubFamilyName) &&
                object.Equals(UserAccess, other.UserAccess) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(TypographyFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(TypographicSubFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess?>.Default.GetHashCode(UserAccess!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_Nodes_Style?>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation>, IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation, IGetSimilarFonts_GetSimilarFonts_Nodes
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation(
            System.String __typename,
            System.String id,
            System.String? md5,
            System.String? name,
            System.String? psName,
            System.String? version,
            System.String? format,
            System.String? typographyFamilyName,
            System.String? typographicSubFamilyName,
            IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1? userAccess,
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? style)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Md5 = md5;
            this.Name = name;
            this.PsName = psName;
            this.Version = version;
            this.Format = format;
            this.TypographyFamilyName = typographyFamilyName;
            this.TypographicSubFamilyName = typographicSubFamilyName;
            this.UserAccess = userAccess;
            this.Style = style;
        }

        public System.String __typename { get; }

        public System.String Id { get; }

        public System.String? Md5 { get; }

        public System.String? Name { get; }

        public System.String? PsName { get; }

        public System.String? Version { get; }

        public System.String? Format { get; }

        public System.String? TypographyFamilyName { get; }

        public System.String? TypographicSubFamilyName { get; }

        public IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1? UserAccess { get; }

        public IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? Style { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(Name, other.Name) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(Version, other.Version) &&
                object.Equals(Format, other.Format) &&
                object.Equals(TypographyFamilyName, other.TypographyFamilyName) &&
                object.Equals(TypographicSubFamilyName, other.TypographicSubFamilyName) &&
                object.Equals(UserAccess, other.UserAccess) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(TypographyFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(TypographicSubFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1?>.Default.GetHashCode(UserAccess!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1?>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily()
        {
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily_1 : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily_1>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily_1()
        {
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_ImportedFamily_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily(
            System.String? name)
        {
            this.Name = name;
        }

        public System.String? Name { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1 : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1(
            System.String? name)
        {
            this.Name = name;
        }

        public System.String? Name { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle()
        {
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle_1 : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle_1>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle_1()
        {
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_ImportedStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle, IGetSimilarFonts_GetSimilarFonts_Nodes_Style
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle(
            System.String? id,
            System.String? name,
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family? family)
        {
            this.Id = id;
            this.Name = name;
            this.Family = family;
        }

        public System.String? Id { get; }

        public System.String? Name { get; }

        public IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family? Family { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Family, other.Family) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family?>.Default.GetHashCode(Family!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1 : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1>, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1, IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1(
            System.String? id,
            System.String? name,
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1? family)
        {
            this.Id = id;
            this.Name = name;
            this.Family = family;
        }

        public System.String? Id { get; }

        public System.String? Name { get; }

        public IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1? Family { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Family, other.Family) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_1?>.Default.GetHashCode(Family!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess>, IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess(
            System.Collections.Generic.IReadOnlyList<BYOFFontAccess>? accesses)
        {
            this.Accesses = accesses;
        }

        public System.Collections.Generic.IReadOnlyList<BYOFFontAccess>? Accesses { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Accesses, other.Accesses);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<BYOFFontAccess>?>.Default.GetHashCode(Accesses!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess_1 : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess_1>, IGetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_1
    {
        public GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess_1(
            System.Collections.Generic.IReadOnlyList<BYOFFontAccess>? accesses)
        {
            this.Accesses = accesses;
        }

        public System.Collections.Generic.IReadOnlyList<BYOFFontAccess>? Accesses { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Accesses, other.Accesses);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_Nodes_UserAccess_FontUserAccess_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<BYOFFontAccess>?>.Default.GetHashCode(Accesses!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_PageInfo_PageInfo : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_PageInfo_PageInfo>, IGetSimilarFonts_GetSimilarFonts_PageInfo
    {
        public GetSimilarFonts_GetSimilarFonts_PageInfo_PageInfo(
            System.Int32 pageNum,
            System.Int32 pageSize,
            System.Boolean hasNextPage)
        {
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
        }

        public System.Int32 PageNum { get; }

        public System.Int32 PageSize { get; }

        public System.Boolean HasNextPage { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(HasNextPage!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSimilarFonts_GetSimilarFonts_VariationConnection : global::System.IEquatable<GetSimilarFonts_GetSimilarFonts_VariationConnection>, IGetSimilarFonts_GetSimilarFonts
    {
        public GetSimilarFonts_GetSimilarFonts_VariationConnection(
            System.Collections.Generic.IReadOnlyList<IGetSimilarFonts_GetSimilarFonts_Nodes>? nodes,
            IGetSimilarFonts_GetSimilarFonts_PageInfo? pageInfo,
            System.Int32 totalCount)
        {
            this.Nodes = nodes;
            this.PageInfo = pageInfo;
            this.TotalCount = totalCount;
        }

        public System.Collections.Generic.IReadOnlyList<IGetSimilarFonts_GetSimilarFonts_Nodes>? Nodes { get; }

        public IGetSimilarFonts_GetSimilarFonts_PageInfo? PageInfo { get; }

        public System.Int32 TotalCount { get; }

        public virtual bool Equals(GetSimilarFonts_GetSimilarFonts_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(TotalCount, other.TotalCount);
        }

        public override bool Equals(object? obj) => obj is GetSimilarFonts_GetSimilarFonts_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetSimilarFonts_GetSimilarFonts_Nodes>?>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSimilarFonts_GetSimilarFonts_PageInfo?>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation(
            System.String __typename,
            System.String? md5,
            IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus,
            System.String id)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.SyncStatus = syncStatus;
            this.Id = id;
        }

        public System.String __typename { get; }

        public System.String? Md5 { get; }

        public IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public System.String Id { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(SyncStatus, other.SyncStatus) &&
                object.Equals(Id, other.Id);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation(
            System.String __typename,
            System.String? md5,
            IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.SyncStatus = syncStatus;
        }

        public System.String __typename { get; }

        public System.String? Md5 { get; }

        public IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(SyncStatus, other.SyncStatus);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation(
            System.String __typename,
            System.String? md5,
            IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus,
            System.String id)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.SyncStatus = syncStatus;
            this.Id = id;
        }

        public System.String __typename { get; }

        public System.String? Md5 { get; }

        public IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public System.String Id { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(SyncStatus, other.SyncStatus) &&
                object.Equals(Id, other.Id);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation(
            System.String __typename,
            System.String? md5,
            IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.SyncStatus = syncStatus;
        }

        public System.String __typename { get; }

        public System.String? Md5 { get; }

        public IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(SyncStatus, other.SyncStatus);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus(
            System.String? syncedState,
            System.String? after,
            System.String __typename)
        {
            this.SyncedState = syncedState;
            this.After = after;
            this.__typename = __typename;
        }

        public System.String? SyncedState { get; }

        public System.String? After { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(SyncedState, other.SyncedState) &&
                object.Equals(After, other.After) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(SyncedState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(After!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor(
            System.Boolean hasNextPage,
            System.Int32 after)
        {
            this.HasNextPage = hasNextPage;
            this.After = after;
        }

        public System.Boolean HasNextPage { get; }

        public System.Int32 After { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(HasNextPage, other.HasNextPage) &&
                object.Equals(After, other.After);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(HasNextPage!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(After!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor : global::System.IEquatable<GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor>, IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor
    {
        public GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor(
            System.Int32 totalCount,
            IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo pageInfo,
            System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes> nodes)
        {
            this.TotalCount = totalCount;
            this.PageInfo = pageInfo;
            this.Nodes = nodes;
        }

        public System.Int32 TotalCount { get; }

        public IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo PageInfo { get; }

        public System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes> Nodes { get; }

        public virtual bool Equals(GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_PageInfo>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsForThinClientWithCursor_GetSyncedVariationsWithCursor_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_FamilyConnection : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_FamilyConnection>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_FamilyConnection(
            System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes?>? nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes?>? Nodes { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes?>?>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry_Foundry : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry_Foundry>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry_Foundry(
            System.String name)
        {
            this.Name = name;
        }

        public System.String Name { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry_Foundry? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Name, other.Name);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry_Foundry other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily(
            System.String id,
            System.String? name,
            System.String? url,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1 styles,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Url = url;
            this.Styles = styles;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public System.String? Url { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1 Styles { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Url, other.Url) &&
                object.Equals(Styles, other.Styles) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Url!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1>.Default.GetHashCode(Styles!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily(
            System.String id,
            System.String? name,
            System.String? url,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry? foundry,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles styles,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Url = url;
            this.Foundry = foundry;
            this.Styles = styles;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public System.String? Url { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry? Foundry { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles Styles { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Url, other.Url) &&
                object.Equals(Foundry, other.Foundry) &&
                object.Equals(Styles, other.Styles) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_InventoryFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Url!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Foundry?>.Default.GetHashCode(Foundry!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles>.Default.GetHashCode(Styles!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo(
            System.String? stretch,
            System.Int32 weight,
            System.String? style)
        {
            this.Stretch = stretch;
            this.Weight = weight;
            this.Style = style;
        }

        public System.String? Stretch { get; }

        public System.Int32 Weight { get; }

        public System.String? Style { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_1 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_1>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_1(
            System.String? stretch,
            System.Int32 weight,
            System.String? style)
        {
            this.Stretch = stretch;
            this.Weight = weight;
            this.Style = style;
        }

        public System.String? Stretch { get; }

        public System.Int32 Weight { get; }

        public System.String? Style { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_2 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_2>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_2(
            System.String? stretch,
            System.Int32 weight,
            System.String? style)
        {
            this.Stretch = stretch;
            this.Weight = weight;
            this.Style = style;
        }

        public System.String? Stretch { get; }

        public System.Int32 Weight { get; }

        public System.String? Style { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_3 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_3>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_3(
            System.String? stretch,
            System.Int32 weight,
            System.String? style)
        {
            this.Stretch = stretch;
            this.Weight = weight;
            this.Style = style;
        }

        public System.String? Stretch { get; }

        public System.Int32 Weight { get; }

        public System.String? Style { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Stretch, other.Stretch) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Style, other.Style);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_classificationInfo_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Stretch!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Style!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle(
            System.String id,
            System.String? name,
            System.String? url,
            System.Collections.Generic.IReadOnlyList<System.String> categories,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1 classification,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1 visualProperties,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Url = url;
            this.Categories = categories;
            this.Classification = classification;
            this.VisualProperties = visualProperties;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public System.String? Url { get; }

        public System.Collections.Generic.IReadOnlyList<System.String> Categories { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1 VisualProperties { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Url, other.Url) &&
                object.Equals(Categories, other.Categories) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(VisualProperties, other.VisualProperties) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Url!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String>>.Default.GetHashCode(Categories!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_1>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1>.Default.GetHashCode(VisualProperties!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1(
            System.String id,
            System.String? name,
            System.String? url,
            System.Collections.Generic.IReadOnlyList<System.String> categories,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3 classification,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3 visualProperties,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Url = url;
            this.Categories = categories;
            this.Classification = classification;
            this.VisualProperties = visualProperties;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public System.String? Url { get; }

        public System.Collections.Generic.IReadOnlyList<System.String> Categories { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3 Classification { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3 VisualProperties { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Url, other.Url) &&
                object.Equals(Categories, other.Categories) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(VisualProperties, other.VisualProperties) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_ImportedStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Url!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String>>.Default.GetHashCode(Categories!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_3>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3>.Default.GetHashCode(VisualProperties!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle(
            System.String id,
            System.String? name,
            System.String? url,
            System.String? sortKey,
            System.Boolean? isDefault,
            System.Collections.Generic.IReadOnlyList<System.String> categories,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification classification,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties visualProperties,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Url = url;
            this.SortKey = sortKey;
            this.IsDefault = isDefault;
            this.Categories = categories;
            this.Classification = classification;
            this.VisualProperties = visualProperties;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public System.String? Url { get; }

        public System.String? SortKey { get; }

        public System.Boolean? IsDefault { get; }

        public System.Collections.Generic.IReadOnlyList<System.String> Categories { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification Classification { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties VisualProperties { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Url, other.Url) &&
                object.Equals(SortKey, other.SortKey) &&
                object.Equals(IsDefault, other.IsDefault) &&
                object.Equals(Categories, other.Categories) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(VisualProperties, other.VisualProperties) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Url!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(SortKey!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsDefault!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String>>.Default.GetHashCode(Categories!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties>.Default.GetHashCode(VisualProperties!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1(
            System.String id,
            System.String? name,
            System.String? url,
            System.String? sortKey,
            System.Boolean? isDefault,
            System.Collections.Generic.IReadOnlyList<System.String> categories,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2 classification,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2 visualProperties,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.Url = url;
            this.SortKey = sortKey;
            this.IsDefault = isDefault;
            this.Categories = categories;
            this.Classification = classification;
            this.VisualProperties = visualProperties;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public System.String? Url { get; }

        public System.String? SortKey { get; }

        public System.Boolean? IsDefault { get; }

        public System.Collections.Generic.IReadOnlyList<System.String> Categories { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2 Classification { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2 VisualProperties { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Url, other.Url) &&
                object.Equals(SortKey, other.SortKey) &&
                object.Equals(IsDefault, other.IsDefault) &&
                object.Equals(Categories, other.Categories) &&
                object.Equals(Classification, other.Classification) &&
                object.Equals(VisualProperties, other.VisualProperties) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_InventoryStyle_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Url!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(SortKey!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsDefault!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String>>.Default.GetHashCode(Categories!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_Classification_2>.Default.GetHashCode(Classification!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2>.Default.GetHashCode(VisualProperties!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties(
            System.Int32? width,
            System.Double? xHeight,
            System.Double? weight,
            System.Int32? slant,
            System.Double? contrast)
        {
            this.Width = width;
            this.XHeight = xHeight;
            this.Weight = weight;
            this.Slant = slant;
            this.Contrast = contrast;
        }

        public System.Int32? Width { get; }

        public System.Double? XHeight { get; }

        public System.Double? Weight { get; }

        public System.Int32? Slant { get; }

        public System.Double? Contrast { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Width, other.Width) &&
                object.Equals(XHeight, other.XHeight) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Slant, other.Slant) &&
                object.Equals(Contrast, other.Contrast);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Width!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(XHeight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Slant!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Contrast!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_1 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_1>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_1
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_1(
            System.Int32? width,
            System.Double? xHeight,
            System.Double? weight,
            System.Int32? slant,
            System.Double? contrast)
        {
            this.Width = width;
            this.XHeight = xHeight;
            this.Weight = weight;
            this.Slant = slant;
            this.Contrast = contrast;
        }

        public System.Int32? Width { get; }

        public System.Double? XHeight { get; }

        public System.Double? Weight { get; }

        public System.Int32? Slant { get; }

        public System.Double? Contrast { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Width, other.Width) &&
                object.Equals(XHeight, other.XHeight) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Slant, other.Slant) &&
                object.Equals(Contrast, other.Contrast);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Width!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(XHeight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Slant!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Contrast!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_2 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_2>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_2
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_2(
            System.Int32? width,
            System.Double? xHeight,
            System.Double? weight,
            System.Int32? slant,
            System.Double? contrast)
        {
            this.Width = width;
            this.XHeight = xHeight;
            this.Weight = weight;
            this.Slant = slant;
            this.Contrast = contrast;
        }

        public System.Int32? Width { get; }

        public System.Double? XHeight { get; }

        public System.Double? Weight { get; }

        public System.Int32? Slant { get; }

        public System.Double? Contrast { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_2? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Width, other.Width) &&
                object.Equals(XHeight, other.XHeight) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Slant, other.Slant) &&
                object.Equals(Contrast, other.Contrast);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_2 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Width!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(XHeight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Slant!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Contrast!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_3 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_3>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_3
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_3(
            System.Int32? width,
            System.Double? xHeight,
            System.Double? weight,
            System.Int32? slant,
            System.Double? contrast)
        {
            this.Width = width;
            this.XHeight = xHeight;
            this.Weight = weight;
            this.Slant = slant;
            this.Contrast = contrast;
        }

        public System.Int32? Width { get; }

        public System.Double? XHeight { get; }

        public System.Double? Weight { get; }

        public System.Int32? Slant { get; }

        public System.Double? Contrast { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_3? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Width, other.Width) &&
                object.Equals(XHeight, other.XHeight) &&
                object.Equals(Weight, other.Weight) &&
                object.Equals(Slant, other.Slant) &&
                object.Equals(Contrast, other.Contrast);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_VisualProperties_visualProperties_3 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Width!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(XHeight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Weight!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(Slant!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Double?>.Default.GetHashCode(Contrast!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection(
            System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes> Nodes { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection_1 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection_1>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_1
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection_1(
            System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1> nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1> Nodes { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_StyleConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family_Nodes_Styles_Nodes_1>>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation(
            System.String id,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1 supportedLanguages,
            System.String __typename,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus,
            System.String? md5,
            System.String? psName,
            System.String? fileName,
            System.String? format,
            System.String? globalCustomerId,
            System.Boolean? isDeleted,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family)
        {
            this.Id = id;
            this.SupportedLanguages = supportedLanguages;
            this.__typename = __typename;
            this.SyncStatus = syncStatus;
            this.Md5 = md5;
            this.PsName = psName;
            this.FileName = fileName;
            this.Format = format;
            this.GlobalCustomerId = globalCustomerId;
            this.IsDeleted = isDeleted;
            this.Family = family;
        }

        public System.String Id { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1 SupportedLanguages { get; }

        public System.String __typename { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public System.String? Md5 { get; }

        public System.String? PsName { get; }

        public System.String? FileName { get; }

        public System.String? Format { get; }

        public System.String? GlobalCustomerId { get; }

        public System.Boolean? IsDeleted { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? Family { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(SupportedLanguages, other.SupportedLanguages) &&
                object.Equals(__typename, other.__typename) &&
                object.Equals(SyncStatus, other.SyncStatus) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FileName, other.FileName) &&
                object.Equals(Format, other.Format) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(IsDeleted, other.IsDeleted) &&
                object.Equals(Family, other.Family);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1>.Default.GetHashCode(SupportedLanguages!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(FileName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsDeleted!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family?>.Default.GetHashCode(Family!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation(
            System.String __typename,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus,
            System.String? md5,
            System.String? psName,
            System.String? fileName,
            System.String? format,
            System.String? globalCustomerId,
            System.Boolean? isDeleted,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family)
        {
            this.__typename = __typename;
            this.SyncStatus = syncStatus;
            this.Md5 = md5;
            this.PsName = psName;
            this.FileName = fileName;
            this.Format = format;
            this.GlobalCustomerId = globalCustomerId;
            this.IsDeleted = isDeleted;
            this.Family = family;
        }

        public System.String __typename { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public System.String? Md5 { get; }

        public System.String? PsName { get; }

        public System.String? FileName { get; }

        public System.String? Format { get; }

        public System.String? GlobalCustomerId { get; }

        public System.Boolean? IsDeleted { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? Family { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(SyncStatus, other.SyncStatus) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FileName, other.FileName) &&
                object.Equals(Format, other.Format) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(IsDeleted, other.IsDeleted) &&
                object.Equals(Family, other.Family);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(FileName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsDeleted!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family?>.Default.GetHashCode(Family!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation(
            System.String id,
            System.Boolean? isCustom,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages supportedLanguages,
            System.String __typename,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus,
            System.String? md5,
            System.String? psName,
            System.String? fileName,
            System.String? format,
            System.String? globalCustomerId,
            System.Boolean? isDeleted,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family)
        {
            this.Id = id;
            this.IsCustom = isCustom;
            this.SupportedLanguages = supportedLanguages;
            this.__typename = __typename;
            this.SyncStatus = syncStatus;
            this.Md5 = md5;
            this.PsName = psName;
            this.FileName = fileName;
            this.Format = format;
            this.GlobalCustomerId = globalCustomerId;
            this.IsDeleted = isDeleted;
            this.Family = family;
        }

        public System.String Id { get; }

        public System.Boolean? IsCustom { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages SupportedLanguages { get; }

        public System.String __typename { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public System.String? Md5 { get; }

        public System.String? PsName { get; }

        public System.String? FileName { get; }

        public System.String? Format { get; }

        public System.String? GlobalCustomerId { get; }

        public System.Boolean? IsDeleted { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? Family { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(SupportedLanguages, other.SupportedLanguages) &&
                object.Equals(__typename, other.__typename) &&
                object.Equals(SyncStatus, other.SyncStatus) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FileName, other.FileName) &&
                object.Equals(Format, other.Format) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(IsDeleted, other.IsDeleted) &&
                object.Equals(Family, other.Family);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages>.Default.GetHashCode(SupportedLanguages!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(FileName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsDeleted!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family?>.Default.GetHashCode(Family!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation(
            System.String __typename,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? syncStatus,
            System.String? md5,
            System.String? psName,
            System.String? fileName,
            System.String? format,
            System.String? globalCustomerId,
            System.Boolean? isDeleted,
            IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? family)
        {
            this.__typename = __typename;
            this.SyncStatus = syncStatus;
            this.Md5 = md5;
            this.PsName = psName;
            this.FileName = fileName;
            this.Format = format;
            this.GlobalCustomerId = globalCustomerId;
            this.IsDeleted = isDeleted;
            this.Family = family;
        }

        public System.String __typename { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus? SyncStatus { get; }

        public System.String? Md5 { get; }

        public System.String? PsName { get; }

        public System.String? FileName { get; }

        public System.String? Format { get; }

        public System.String? GlobalCustomerId { get; }

        public System.Boolean? IsDeleted { get; }

        public IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family? Family { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(SyncStatus, other.SyncStatus) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FileName, other.FileName) &&
                object.Equals(Format, other.Format) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(IsDeleted, other.IsDeleted) &&
                object.Equals(Family, other.Family);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus?>.Default.GetHashCode(SyncStatus!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(FileName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode(IsDeleted!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_Family?>.Default.GetHashCode(Family!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection(
            System.Collections.Generic.IReadOnlyList<System.String?>? nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<System.String?>? Nodes { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String?>?>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection_1 : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection_1>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_1
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection_1(
            System.Collections.Generic.IReadOnlyList<System.String?>? nodes)
        {
            this.Nodes = nodes;
        }

        public System.Collections.Generic.IReadOnlyList<System.String?>? Nodes { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SupportedLanguages_LanguageConnection_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<System.String?>?>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus : global::System.IEquatable<GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus>, IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus
    {
        public GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus(
            System.DateTimeOffset? syncedOn,
            System.String? syncedState,
            System.DateTimeOffset? unSyncedOn,
            System.String? after)
        {
            this.SyncedOn = syncedOn;
            this.SyncedState = syncedState;
            this.UnSyncedOn = unSyncedOn;
            this.After = after;
        }

        public System.DateTimeOffset? SyncedOn { get; }

        public System.String? SyncedState { get; }

        public System.DateTimeOffset? UnSyncedOn { get; }

        public System.String? After { get; }

        public virtual bool Equals(GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(SyncedOn, other.SyncedOn) &&
                object.Equals(SyncedState, other.SyncedState) &&
                object.Equals(UnSyncedOn, other.UnSyncedOn) &&
                object.Equals(After, other.After);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes_SyncStatus_SyncStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(SyncedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(SyncedState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset?>.Default.GetHashCode(UnSyncedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(After!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus>, IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus
    {
        public GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus(
            System.String activationState,
            System.Nullable<System.DateTimeOffset> activatedOn,
            System.Nullable<System.DateTimeOffset> deactivatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
            this.DeactivatedOn = deactivatedOn;
        }

        public System.String ActivationState { get; }

        public System.Nullable<System.DateTimeOffset> ActivatedOn { get; }

        public System.Nullable<System.DateTimeOffset> DeactivatedOn { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn) &&
                object.Equals(DeactivatedOn, other.DeactivatedOn);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(ActivatedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(DeactivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus_1 : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus_1>, IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1
    {
        public GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus_1(
            System.String activationState,
            System.Nullable<System.DateTimeOffset> activatedOn,
            System.Nullable<System.DateTimeOffset> deactivatedOn)
        {
            this.ActivationState = activationState;
            this.ActivatedOn = activatedOn;
            this.DeactivatedOn = deactivatedOn;
        }

        public System.String ActivationState { get; }

        public System.Nullable<System.DateTimeOffset> ActivatedOn { get; }

        public System.Nullable<System.DateTimeOffset> DeactivatedOn { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationState, other.ActivationState) &&
                object.Equals(ActivatedOn, other.ActivatedOn) &&
                object.Equals(DeactivatedOn, other.DeactivatedOn);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_ActivatedStatus_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ActivationState!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(ActivatedOn!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTimeOffset>>.Default.GetHashCode(DeactivatedOn!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation>, IGetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation, IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        public GetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation(
            System.String? md5,
            IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus? activatedStatus)
        {
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public System.String? Md5 { get; }

        public IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus? ActivatedStatus { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus?>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_Nodes_ImportedWebVariation : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_Nodes_ImportedWebVariation>, IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        public GetSyncedVariations_GetSyncedVariations_Nodes_ImportedWebVariation(
            System.String? md5)
        {
            this.Md5 = md5;
        }

        public System.String? Md5 { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation>, IGetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation, IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        public GetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation(
            System.String? md5,
            IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1? activatedStatus)
        {
            this.Md5 = md5;
            this.ActivatedStatus = activatedStatus;
        }

        public System.String? Md5 { get; }

        public IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1? ActivatedStatus { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5) &&
                object.Equals(ActivatedStatus, other.ActivatedStatus);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariations_GetSyncedVariations_Nodes_ActivatedStatus_1?>.Default.GetHashCode(ActivatedStatus!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_Nodes_InventoryWebVariation : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_Nodes_InventoryWebVariation>, IGetSyncedVariations_GetSyncedVariations_Nodes
    {
        public GetSyncedVariations_GetSyncedVariations_Nodes_InventoryWebVariation(
            System.String? md5)
        {
            this.Md5 = md5;
        }

        public System.String? Md5 { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Md5, other.Md5);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_PageInfo_PaginationCursorResponse : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_PageInfo_PaginationCursorResponse>, IGetSyncedVariations_GetSyncedVariations_PageInfo
    {
        public GetSyncedVariations_GetSyncedVariations_PageInfo_PaginationCursorResponse(
            System.Boolean hasNextPage,
            System.String endCursor)
        {
            this.HasNextPage = hasNextPage;
            this.EndCursor = endCursor;
        }

        public System.Boolean HasNextPage { get; }

        public System.String EndCursor { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_PageInfo_PaginationCursorResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(HasNextPage, other.HasNextPage) &&
                object.Equals(EndCursor, other.EndCursor);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_PageInfo_PaginationCursorResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(HasNextPage!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(EndCursor!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetSyncedVariations_GetSyncedVariations_VariationCursorConnection : global::System.IEquatable<GetSyncedVariations_GetSyncedVariations_VariationCursorConnection>, IGetSyncedVariations_GetSyncedVariations
    {
        public GetSyncedVariations_GetSyncedVariations_VariationCursorConnection(
            System.Collections.Generic.IReadOnlyList<IGetSyncedVariations_GetSyncedVariations_Nodes>? nodes,
            IGetSyncedVariations_GetSyncedVariations_PageInfo? pageInfo,
            System.Int32 totalCount)
        {
            this.Nodes = nodes;
            this.PageInfo = pageInfo;
            this.TotalCount = totalCount;
        }

        public System.Collections.Generic.IReadOnlyList<IGetSyncedVariations_GetSyncedVariations_Nodes>? Nodes { get; }

        public IGetSyncedVariations_GetSyncedVariations_PageInfo? PageInfo { get; }

        public System.Int32 TotalCount { get; }

        public virtual bool Equals(GetSyncedVariations_GetSyncedVariations_VariationCursorConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(TotalCount, other.TotalCount);
        }

        public override bool Equals(object? obj) => obj is GetSyncedVariations_GetSyncedVariations_VariationCursorConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetSyncedVariations_GetSyncedVariations_Nodes>?>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetSyncedVariations_GetSyncedVariations_PageInfo?>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssets_GetAssets_AssetConnection : global::System.IEquatable<GetUserAssets_GetAssets_AssetConnection>, IGetUserAssets_GetAssets
    {
        public GetUserAssets_GetAssets_AssetConnection(
            System.Int32 totalCount,
            System.Collections.Generic.IReadOnlyList<IGetUserAssets_GetAssets_Nodes>? nodes,
            IGetUserAssets_GetAssets_PageInfo? pageInfo,
            System.String __typename)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
            this.PageInfo = pageInfo;
            this.__typename = __typename;
        }

        public System.Int32 TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetUserAssets_GetAssets_Nodes>? Nodes { get; }

        public IGetUserAssets_GetAssets_PageInfo? PageInfo { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserAssets_GetAssets_AssetConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserAssets_GetAssets_AssetConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetUserAssets_GetAssets_Nodes>?>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetUserAssets_GetAssets_PageInfo?>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssets_GetAssets_Nodes_Folder : global::System.IEquatable<GetUserAssets_GetAssets_Nodes_Folder>, IGetUserAssets_GetAssets_Nodes
    {
        public GetUserAssets_GetAssets_Nodes_Folder(
            System.String id,
            System.String? name,
            AssetType assetType,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public AssetType AssetType { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserAssets_GetAssets_Nodes_Folder? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserAssets_GetAssets_Nodes_Folder other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssets_GetAssets_Nodes_FontList : global::System.IEquatable<GetUserAssets_GetAssets_Nodes_FontList>, IGetUserAssets_GetAssets_Nodes
    {
        public GetUserAssets_GetAssets_Nodes_FontList(
            System.String id,
            System.String? name,
            AssetType assetType,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public AssetType AssetType { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserAssets_GetAssets_Nodes_FontList? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserAssets_GetAssets_Nodes_FontList other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssets_GetAssets_Nodes_FontProject : global::System.IEquatable<GetUserAssets_GetAssets_Nodes_FontProject>, IGetUserAssets_GetAssets_Nodes
    {
        public GetUserAssets_GetAssets_Nodes_FontProject(
            System.String id,
            System.String? name,
            AssetType assetType,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public AssetType AssetType { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserAssets_GetAssets_Nodes_FontProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserAssets_GetAssets_Nodes_FontProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssets_GetAssets_Nodes_WebProject : global::System.IEquatable<GetUserAssets_GetAssets_Nodes_WebProject>, IGetUserAssets_GetAssets_Nodes
    {
        public GetUserAssets_GetAssets_Nodes_WebProject(
            System.String id,
            System.String? name,
            AssetType assetType,
            System.String __typename)
        {
            this.Id = id;
            this.Name = name;
            this.AssetType = assetType;
            this.__typename = __typename;
        }

        public System.String Id { get; }

        public System.String? Name { get; }

        public AssetType AssetType { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserAssets_GetAssets_Nodes_WebProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(AssetType, other.AssetType) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserAssets_GetAssets_Nodes_WebProject other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<AssetType>.Default.GetHashCode(AssetType!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserAssets_GetAssets_PageInfo_PageInfo : global::System.IEquatable<GetUserAssets_GetAssets_PageInfo_PageInfo>, IGetUserAssets_GetAssets_PageInfo
    {
        public GetUserAssets_GetAssets_PageInfo_PageInfo(
            System.Int32 pageNum,
            System.Int32 pageSize,
            System.Boolean hasNextPage,
            System.String __typename)
        {
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
            this.__typename = __typename;
        }

        public System.Int32 PageNum { get; }

        public System.Int32 PageSize { get; }

        public System.Boolean HasNextPage { get; }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserAssets_GetAssets_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserAssets_GetAssets_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(HasNextPage!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle(
            System.String __typename,
            System.String id,
            IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations? variations)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Variations = variations;
        }

        public System.String __typename { get; }

        public System.String Id { get; }

        public IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations? Variations { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations?>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle(
            System.String __typename,
            System.String? id,
            IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations? variations)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Variations = variations;
        }

        public System.String __typename { get; }

        public System.String? Id { get; }

        public IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations? Variations { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Variations, other.Variations);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations?>.Default.GetHashCode(Variations!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
            System.String __typename,
            System.String? md5,
            System.String? psName)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.PsName = psName;
        }

        public System.String __typename { get; }

        public System.String? Md5 { get; }

        public System.String? PsName { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedWebVariation : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedWebVariation>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedWebVariation(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
            System.String __typename,
            System.String? md5,
            System.String? psName)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.PsName = psName;
        }

        public System.String __typename { get; }

        public System.String? Md5 { get; }

        public System.String? PsName { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode(PsName!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryWebVariation : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryWebVariation>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryWebVariation(
            System.String __typename)
        {
            this.__typename = __typename;
        }

        public System.String __typename { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryWebVariation? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryWebVariation other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_VariationConnection : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_VariationConnection>, IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_VariationConnection(
            System.String __typename,
            System.Collections.Generic.IReadOnlyList<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes>? nodes)
        {
            this.__typename = __typename;
            this.Nodes = nodes;
        }

        public System.String __typename { get; }

        public System.Collections.Generic.IReadOnlyList<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes>? Nodes { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_VariationConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Nodes, other.Nodes);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_VariationConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes>?>.Default.GetHashCode(Nodes!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo_PageInfo : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo_PageInfo>, IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo_PageInfo(
            System.Boolean hasNextPage,
            System.Int32 pageSize,
            System.Int32 pageNum)
        {
            this.HasNextPage = hasNextPage;
            this.PageSize = pageSize;
            this.PageNum = pageNum;
        }

        public System.Boolean HasNextPage { get; }

        public System.Int32 PageSize { get; }

        public System.Int32 PageNum { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(HasNextPage, other.HasNextPage) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(PageNum, other.PageNum);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(HasNextPage!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(PageNum!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_Styles_StyleConnection : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_Styles_StyleConnection>, IGetUserFontList_GetStylesOfAllFontLists_Styles
    {
        public GetUserFontList_GetStylesOfAllFontLists_Styles_StyleConnection(
            System.Int32 totalCount,
            System.Collections.Generic.IReadOnlyList<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes>? nodes,
            IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo? pageInfo)
        {
            this.TotalCount = totalCount;
            this.Nodes = nodes;
            this.PageInfo = pageInfo;
        }

        public System.Int32 TotalCount { get; }

        public System.Collections.Generic.IReadOnlyList<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes>? Nodes { get; }

        public IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo? PageInfo { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(PageInfo, other.PageInfo);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_Styles_StyleConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes>?>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetUserFontList_GetStylesOfAllFontLists_Styles_PageInfo?>.Default.GetHashCode(PageInfo!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetUserFontList_GetStylesOfAllFontLists_getStylesOfAllFontListsResponse : global::System.IEquatable<GetUserFontList_GetStylesOfAllFontLists_getStylesOfAllFontListsResponse>, IGetUserFontList_GetStylesOfAllFontLists
    {
        public GetUserFontList_GetStylesOfAllFontLists_getStylesOfAllFontListsResponse(
            IGetUserFontList_GetStylesOfAllFontLists_Styles? styles)
        {
            this.Styles = styles;
        }

        public IGetUserFontList_GetStylesOfAllFontLists_Styles? Styles { get; }

        public virtual bool Equals(GetUserFontList_GetStylesOfAllFontLists_getStylesOfAllFontListsResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Styles, other.Styles);
        }

        public override bool Equals(object? obj) => obj is GetUserFontList_GetStylesOfAllFontLists_getStylesOfAllFontListsResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetUserFontList_GetStylesOfAllFontLists_Styles?>.Default.GetHashCode(Styles!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_FamilyConnection : global::System.IEquatable<GetVariationsMetaData_GetFamilies_FamilyConnection>, IGetVariationsMetaData_GetFamilies
    {
        public GetVariationsMetaData_GetFamilies_FamilyConnection(
            string __typename,
            System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes>? nodes,
            IGetVariationsMetaData_GetFamilies_PageInfo? pageInfo,
            System.Int32 totalCount,
            System.Int32? totalStyleCount,
            System.Int32? totalVariationCount)
        {
            this.__typename = __typename;
            this.Nodes = nodes;
            this.PageInfo = pageInfo;
            this.TotalCount = totalCount;
            this.TotalStyleCount = totalStyleCount;
            this.TotalVariationCount = totalVariationCount;
        }

        public string __typename { get; }

        public System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes>? Nodes { get; }

        public IGetVariationsMetaData_GetFamilies_PageInfo? PageInfo { get; }

        public System.Int32 TotalCount { get; }

        public System.Int32? TotalStyleCount { get; }

        public System.Int32? TotalVariationCount { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_FamilyConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Nodes, other.Nodes) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(TotalCount, other.TotalCount) &&
                object.Equals(TotalStyleCount, other.TotalStyleCount) &&
                object.Equals(TotalVariationCount, other.TotalVariationCount);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_FamilyConnection other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes>?>.Default.GetHashCode(Nodes!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetVariationsMetaData_GetFamilies_PageInfo?>.Default.GetHashCode(PageInfo!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32>.Default.GetHashCode(TotalCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(TotalStyleCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Int32?>.Default.GetHashCode(TotalVariationCount!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_ImportedFamily : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_ImportedFamily>, IGetVariationsMetaData_GetFamilies_Nodes_ImportedFamily, IGetVariationsMetaData_GetFamilies_Nodes
    {
        public GetVariationsMetaData_GetFamilies_Nodes_ImportedFamily(
            string __typename,
            string id,
            string name,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles? styles)
        {
            this.__typename = __typename;
            this.Id = id;
            this.Name = name;
            this.Styles = styles;
        }

        public string __typename { get; }

        public string Id { get; }

        public string Name { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles? Styles { get; }

        public object? Value1 { get; }

        public object? Value2 { get; }

        public object? Value3 { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_ImportedFamily? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Styles, other.Styles) &&
                object.Equals(Value1, other.Value1) &&
                object.Equals(Value2, other.Value2) &&
                object.Equals(Value3, other.Value3);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_ImportedFamily other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<IGetVariationsMetaData_GetFamilies_Nodes_Styles?>.Default.GetHashCode(Styles!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Value1!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Value2!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Value3!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1>, IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1(
            string __typename,
            object? id,
            object? pimId,
            object? name,
            object? md5,
            object? psName,
            object? fontSenseId,
            object? format,
            object? version,
            object? glyphCount,
            object? variety,
            object? upgradeNote,
            object? materialNumber,
            object? isCustom,
            object? globalCustomerId,
            object? channel,
            object? expiryDate,
            object? isUnavailable)
        {
            this.__typename = __typename;
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.IsUnavailable = isUnavailable;
        }

        public string __typename { get; }

        public object? Id { get; }

        public object? PimId { get; }

        public object? Name { get; }

        public object? Md5 { get; }

        public object? PsName { get; }

        public object? FontSenseId { get; }

        public object? Format { get; }

        public object? Version { get; }

        public object? GlyphCount { get; }

        public object? Variety { get; }

        public object? UpgradeNote { get; }

        public object? MaterialNumber { get; }

        public object? IsCustom { get; }

        public object? GlobalCustomerId { get; }

        public object? Channel { get; }

        public object? ExpiryDate { get; }

        public object? IsUnavailable { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(IsUnavailable, other.IsUnavailable);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(IsUnavailable!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1>, IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1>, IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1(
            string __typename,
            object? id,
            object? pimId,
            object? name,
            object? md5,
            object? psName,
            object? fontSenseId,
            object? format,
            object? version,
            object? glyphCount,
            object? variety,
            object? upgradeNote,
            object? materialNumber,
            object? isCustom,
            object? globalCustomerId,
            object? typographicSubFamilyName,
            object? typographyFamilyName,
            object? channel,
            object? expiryDate,
            object? variationIdentifier,
            object? versionSequence,
            object? isUnavailable)
        {
            this.__typename = __typename;
            this.Id = id;
            this.PimId = pimId;
            this.Name = name;
            this.Md5 = md5;
            this.PsName = psName;
            this.FontSenseId = fontSenseId;
            this.Format = format;
            this.Version = version;
            this.GlyphCount = glyphCount;
            this.Variety = variety;
            this.UpgradeNote = upgradeNote;
            this.MaterialNumber = materialNumber;
            this.IsCustom = isCustom;
            this.GlobalCustomerId = globalCustomerId;
            this.TypographicSubFamilyName = typographicSubFamilyName;
            this.TypographyFamilyName = typographyFamilyName;
            this.Channel = channel;
            this.ExpiryDate = expiryDate;
            this.VariationIdentifier = variationIdentifier;
            this.VersionSequence = versionSequence;
            this.IsUnavailable = isUnavailable;
        }

        public string __typename { get; }

        public object? Id { get; }

        public object? PimId { get; }

        public object? Name { get; }

        public object? Md5 { get; }

        public object? PsName { get; }

        public object? FontSenseId { get; }

        public object? Format { get; }

        public object? Version { get; }

        public object? GlyphCount { get; }

        public object? Variety { get; }

        public object? UpgradeNote { get; }

        public object? MaterialNumber { get; }

        public object? IsCustom { get; }

        public object? GlobalCustomerId { get; }

        public object? TypographicSubFamilyName { get; }

        public object? TypographyFamilyName { get; }

        public object? Channel { get; }

        public object? ExpiryDate { get; }

        public object? VariationIdentifier { get; }

        public object? VersionSequence { get; }

        public object? IsUnavailable { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Id, other.Id) &&
                object.Equals(PimId, other.PimId) &&
                object.Equals(Name, other.Name) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(PsName, other.PsName) &&
                object.Equals(FontSenseId, other.FontSenseId) &&
                object.Equals(Format, other.Format) &&
                object.Equals(Version, other.Version) &&
                object.Equals(GlyphCount, other.GlyphCount) &&
                object.Equals(Variety, other.Variety) &&
                object.Equals(UpgradeNote, other.UpgradeNote) &&
                object.Equals(MaterialNumber, other.MaterialNumber) &&
                object.Equals(IsCustom, other.IsCustom) &&
                object.Equals(GlobalCustomerId, other.GlobalCustomerId) &&
                object.Equals(TypographicSubFamilyName, other.TypographicSubFamilyName) &&
                object.Equals(TypographyFamilyName, other.TypographyFamilyName) &&
                object.Equals(Channel, other.Channel) &&
                object.Equals(ExpiryDate, other.ExpiryDate) &&
                object.Equals(VariationIdentifier, other.VariationIdentifier) &&
                object.Equals(VersionSequence, other.VersionSequence) &&
                object.Equals(IsUnavailable, other.IsUnavailable);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Id!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(PimId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Name!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(PsName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(FontSenseId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Format!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Version!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(GlyphCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Variety!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(UpgradeNote!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(MaterialNumber!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(IsCustom!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(GlobalCustomerId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(TypographicSubFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(TypographyFamilyName!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(Channel!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(ExpiryDate!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(VariationIdentifier!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(VersionSequence!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<object?>.Default.GetHashCode(IsUnavailable!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1>, IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1(
            string __typename)
        {
            this.__typename = __typename;
        }

        public string __typename { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo>, IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo
    {
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo(
            string __typename,
            int pageNum,
            int pageSize,
            bool hasNextPage)
        {
            this.__typename = __typename;
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
        }

        public string __typename { get; }

        public int PageNum { get; }

        public int PageSize { get; }

        public bool HasNextPage { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(HasNextPage!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo_1 : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo_1>, IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1
    {
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo_1(
            string __typename,
            int pageNum,
            int pageSize,
            bool hasNextPage)
        {
            this.__typename = __typename;
            this.PageNum = pageNum;
            this.PageSize = pageSize;
            this.HasNextPage = hasNextPage;
        }

        public string __typename { get; }

        public int PageNum { get; }

        public int PageSize { get; }

        public bool HasNextPage { get; }

        public virtual bool Equals(GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        public override bool Equals(object? obj) => obj is GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_PageInfo_1 other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageNum!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageSize!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(HasNextPage!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class RequestFontAccess_RequestFontAccess_Errors_ErrorDetail : global::System.IEquatable<RequestFontAccess_RequestFontAccess_Errors_ErrorDetail>, IRequestFontAccess_RequestFontAccess_Errors
    {
        public RequestFontAccess_RequestFontAccess_Errors_ErrorDetail(
            string code,
            string? field,
            string message)
        {
            this.Code = code;
            this.Field = field;
            this.Message = message;
        }

        public string Code { get; }

        public string? Field { get; }

        public string Message { get; }

        public virtual bool Equals(RequestFontAccess_RequestFontAccess_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Code, other.Code) &&
                object.Equals(Field, other.Field) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is RequestFontAccess_RequestFontAccess_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Field!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class RequestFontAccess_RequestFontAccess_ManageAccessRequestsResponse : global::System.IEquatable<RequestFontAccess_RequestFontAccess_ManageAccessRequestsResponse>, IRequestFontAccess_RequestFontAccess
    {
        public RequestFontAccess_RequestFontAccess_ManageAccessRequestsResponse(
            System.Collections.Generic.IReadOnlyList<IRequestFontAccess_RequestFontAccess_Errors> errors,
            int failureCount,
            System.Collections.Generic.IReadOnlyList<IRequestFontAccess_RequestFontAccess_Results> results,
            bool success,
            int successCount)
        {
            this.Errors = errors;
            this.FailureCount = failureCount;
            this.Results = results;
            this.Success = success;
            this.SuccessCount = successCount;
        }

        public System.Collections.Generic.IReadOnlyList<IRequestFontAccess_RequestFontAccess_Errors> Errors { get; }

        public int FailureCount { get; }

        public System.Collections.Generic.IReadOnlyList<IRequestFontAccess_RequestFontAccess_Results> Results { get; }

        public bool Success { get; }

        public int SuccessCount { get; }

        public virtual bool Equals(RequestFontAccess_RequestFontAccess_ManageAccessRequestsResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Errors, other.Errors) &&
                object.Equals(FailureCount, other.FailureCount) &&
                object.Equals(Results, other.Results) &&
                object.Equals(Success, other.Success) &&
                object.Equals(SuccessCount, other.SuccessCount);
        }

        public override bool Equals(object? obj) => obj is RequestFontAccess_RequestFontAccess_ManageAccessRequestsResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IRequestFontAccess_RequestFontAccess_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(FailureCount!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IRequestFontAccess_RequestFontAccess_Results>>.Default.GetHashCode(Results!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(SuccessCount!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class RequestFontAccess_RequestFontAccess_Results_AccessRequestOperationResult : global::System.IEquatable<RequestFontAccess_RequestFontAccess_Results_AccessRequestOperationResult>, IRequestFontAccess_RequestFontAccess_Results
    {
        public RequestFontAccess_RequestFontAccess_Results_AccessRequestOperationResult(
            string? error,
            string status,
            string styleId,
            bool success)
        {
            this.Error = error;
            this.Status = status;
            this.StyleId = styleId;
            this.Success = success;
        }

        public string? Error { get; }

        public string Status { get; }

        public string StyleId { get; }

        public bool Success { get; }

        public virtual bool Equals(RequestFontAccess_RequestFontAccess_Results_AccessRequestOperationResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Error, other.Error) &&
                object.Equals(Status, other.Status) &&
                object.Equals(StyleId, other.StyleId) &&
                object.Equals(Success, other.Success);
        }

        public override bool Equals(object? obj) => obj is RequestFontAccess_RequestFontAccess_Results_AccessRequestOperationResult other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Error!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Status!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(StyleId!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SaveDocumentMetadata_SaveDocumentMetadata_DocumentMetadataResponse : global::System.IEquatable<SaveDocumentMetadata_SaveDocumentMetadata_DocumentMetadataResponse>, ISaveDocumentMetadata_SaveDocumentMetadata
    {
        public SaveDocumentMetadata_SaveDocumentMetadata_DocumentMetadataResponse(
            bool success,
            System.Collections.Generic.IReadOnlyList<ISaveDocumentMetadata_SaveDocumentMetadata_Errors> errors)
        {
            this.Success = success;
            this.Errors = errors;
        }

        public bool Success { get; }

        public System.Collections.Generic.IReadOnlyList<ISaveDocumentMetadata_SaveDocumentMetadata_Errors> Errors { get; }

        public virtual bool Equals(SaveDocumentMetadata_SaveDocumentMetadata_DocumentMetadataResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Success, other.Success) &&
                object.Equals(Errors, other.Errors);
        }

        public override bool Equals(object? obj) => obj is SaveDocumentMetadata_SaveDocumentMetadata_DocumentMetadataResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<ISaveDocumentMetadata_SaveDocumentMetadata_Errors>>.Default.GetHashCode(Errors!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse : global::System.IEquatable<GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse>, IGetDownloadUrl_GetDownloadUrl_DownloadUrlResponse, IGetDownloadUrl_GetDownloadUrl
    {
        public GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse(
            bool success,
            System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetDownloadUrl_Errors> errors,
            System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetDownloadUrl_DownloadUrls> downloadUrls,
            string __typename)
        {
            this.Success = success;
            this.Errors = errors;
            this.DownloadUrls = downloadUrls;
            this.__typename = __typename;
        }

        public bool Success { get; }

        public System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetDownloadUrl_Errors> Errors { get; }

        public System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetDownloadUrl_DownloadUrls> DownloadUrls { get; }

        public string __typename { get; }

        public virtual bool Equals(GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(Success, other.Success) &&
                object.Equals(Errors, other.Errors) &&
                object.Equals(DownloadUrls, other.DownloadUrls) &&
                object.Equals(__typename, other.__typename);
        }

        public override bool Equals(object? obj) => obj is GetDownloadUrl_GetDownloadUrl_DownloadUrlResponse other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Success!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetDownloadUrl_Errors>>.Default.GetHashCode(Errors!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetDownloadUrl_DownloadUrls>>.Default.GetHashCode(DownloadUrls!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl : global::System.IEquatable<GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl>, IGetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl, IGetDownloadUrl_GetDownloadUrl_DownloadUrls
    {
        public GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl(
            string __typename,
            string md5,
            string url)
        {
            this.__typename = __typename;
            this.Md5 = md5;
            this.Url = url;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public string Url { get; }

        public virtual bool Equals(GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Md5, other.Md5) &&
                object.Equals(Url, other.Url);
        }

        public override bool Equals(object? obj) => obj is GetDownloadUrl_GetDownloadUrl_DownloadUrls_DownloadUrl other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Md5!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Url!);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail : global::System.IEquatable<GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail>, IGetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail, IGetDownloadUrl_GetDownloadUrl_Errors
    {
        public GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail(
            string __typename,
            string? code,
            string? message)
        {
            this.__typename = __typename;
            this.Code = code;
            this.Message = message;
        }

        public string __typename { get; }

        public string? Code { get; }

        public string? Message { get; }

        public virtual bool Equals(GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(__typename, other.__typename) &&
                object.Equals(Code, other.Code) &&
                object.Equals(Message, other.Message);
        }

        public override bool Equals(object? obj) => obj is GetDownloadUrl_GetDownloadUrl_Errors_ErrorDetail other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(__typename!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Code!);
                hash ^= 397 * global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Message!);
                return hash;
            }
        }
    }
}

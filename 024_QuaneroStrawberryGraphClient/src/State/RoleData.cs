/*
 * Describes a role: its name, a Guid identifier, and the permissions and permission groups granted
 * to it as lists of PermissionData and PermissionGroupData. The record is immutable after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class RoleData
    {
        /// <summary>
        /// The Guid is nullable, so null is distinct from Guid.Empty. Permissions and permission
        /// groups are separate lists with no check for overlap or duplicates, so the same
        /// permission id listed twice is kept twice. Only __typename is validated.
        /// </summary>
        public RoleData(string __typename, string? name = null, global::System.Guid? id = null, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PermissionData>? permissions = null, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PermissionGroupData>? permissionGroups = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Name = name;
            Id = id;
            Permissions = permissions;
            PermissionGroups = permissionGroups;
        }

        public string __typename { get; }

        public string? Name { get; }

        public global::System.Guid? Id { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PermissionData>? Permissions { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PermissionGroupData>? PermissionGroups { get; }
    }
}

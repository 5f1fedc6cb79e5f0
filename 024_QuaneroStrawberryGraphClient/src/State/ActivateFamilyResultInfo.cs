using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;

#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class ActivateFamilyResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public ActivateFamilyResultInfo(global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResponseData? activateFamily)
        {
            ActivateFamily = activateFamily;
        }

        public global::Quanero.Strawberry.GraphClient.State.ActivateFamilyResponseData? ActivateFamily { get; }


        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new ActivateFamilyResultInfo(ActivateFamily);
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class DeactivateFamiliesResultInfo
        : IOperationResultDataInfo
    {
        public DeactivateFamiliesResultInfo(
            global::Quanero.Strawberry.GraphClient.State.DeactivateFamiliesResponseData deactivateFamilies)
        {
            DeactivateFamilies = deactivateFamilies;
        }

        public DeactivateFamiliesResponseData DeactivateFamilies { get; }

        public IReadOnlyCollection<EntityId> EntityIds =>
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0UL;

        public IOperationResultDataInfo WithVersion(ulong version)
        {
            return new DeactivateFamiliesResultInfo(DeactivateFamilies);
        }
    }
}

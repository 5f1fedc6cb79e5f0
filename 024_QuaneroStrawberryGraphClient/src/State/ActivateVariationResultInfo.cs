using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class ActivateVariationResultInfo
        : IOperationResultDataInfo
    {
        public ActivateVariationResultInfo(
            global::Quanero.Strawberry.GraphClient.State.ActivateVariationResponseData activateVariation)
        {
            ActivateVariation = activateVariation;
        }

        public ActivateVariationResponseData ActivateVariation { get; }

        public IReadOnlyCollection<EntityId> EntityIds =>
            global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0UL;

        public IOperationResultDataInfo WithVersion(ulong version)
        {
            return new ActivateVariationResultInfo(ActivateVariation);
        }
    }
}

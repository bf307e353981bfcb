/*
 * Names one provider and which of its price kinds to use, as a small protobuf message. The
 * parameterless constructor serves deserializers, and the other constructor defaults the price
 * kind to Ask.
 */
using ProtoBuf;
using MITERIO.Contracts.Enumerations;

namespace MITERIO.Api.Client.Contracts.Commands.Trading.Selections
{
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    public class ApiProviderSelection
    {
        [ProtoMember(1)]
        public EProviderIdentity Provider { get; set; }

        [ProtoMember(4)]
        public EPriceKind PriceKind { get; set; }

        public ApiProviderSelection() { }

        public ApiProviderSelection(EProviderIdentity provider, EPriceKind priceKind = EPriceKind.Ask)
        {
            Provider = provider;
            PriceKind = priceKind;
        }
    }
}

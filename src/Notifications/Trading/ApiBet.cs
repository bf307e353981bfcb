/*
 * Carries one bet's full state, from creation through placement to settlement, as a protobuf and
 * Orleans contract. Guids and money-like values do not go on the protobuf wire in their own typed
 * form. Each is paired with a private string or public scaled-integer property that protobuf-net
 * serializes. The typed property beside it is marked ProtoIgnore and is read or rebuilt through
 * that pair. Instances come from the all-fields constructor or from deserialization.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;
using Orleans;
using MITERIO.Contracts.Attributes;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading
{
    /// <summary>
    /// Represents a bet which is sent to feed clients.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
    [WellKnownId(ApiPayload.Bet)]
    [PayloadType(ApiPayload.Bet)]
    public class ApiBet
    {
        // Id
        [ProtoIgnore]
        public Guid Id { get; set; }

        /// <summary>
        /// Protobuf-net writes Id as its Guid.ToString text under field 10, named BetId. On read,
        /// text that Guid.TryParse rejects yields Guid.Empty instead of an exception.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "BetId")]
        private string IdValue { get => Id.ToString(); set => Id = Guid.TryParse(value, out var v) ? v : Guid.Empty; }

        // Created
        [ProtoMember(11)]
        public DateTime Created { get; set; }

        // Provider
        [ProtoMember(12)]
        public EProviderIdentity Provider { get; set; }

        // Stake
        [ProtoMember(13)]
        public long ScaledStake { get => Stake.ScaledValue; set => Stake = Amount.CreateFromScaledValue(value); }
        /// <summary>
        /// Only ScaledStake travels in protobuf: it reads ScaledValue here and rebuilds this Amount
        /// through CreateFromScaledValue, so the two must stay in step if either type changes.
        /// </summary>
        [ProtoIgnore]
        public Amount Stake { get; set; }

        // Odds
        [ProtoMember(14)]
        public int ScaledOdds { get => Odds.ScaledValue; set => Odds = PlayerOdds.CreateFromScaledValue(value); }
        /// <summary>
        /// Travels as the int ScaledOdds, so its scaled value must fit an int, while the Amount
        /// fields use long.
        /// </summary>
        [ProtoIgnore]
        public PlayerOdds Odds { get; set; }

        // Confirmed
        [ProtoMember(20)]
        public DateTime? Confirmed { get; set; }

        // Status
        [ProtoMember(21)]
        public EBetPlacementStatus PlacementStatus { get; set; }

        // Reject Reason
        [ProtoMember(22)]
        public EBetRejectReason RejectReason { get; set; }

        // Resolved
        [ProtoMember(30)]
        public DateTime? Resolved { get; set; }

        // Result
        [ProtoMember(31)]
        public EBetResult Result { get; set; }

        // VoidReason
        [ProtoMember(32)]
        public EBetVoidReason VoidReason { get; set; }

        // ProfitLoss
        [ProtoMember(33)]
        public long ScaledProfitLoss { get => ProfitLoss.ScaledValue; set => ProfitLoss = Amount.CreateFromScaledValue(value); }
        [ProtoIgnore]
        public Amount ProfitLoss { get; set; }

        // Commission Volume
        [ProtoMember(34)]
        public long ScaledCommissionVolume { get => CommissionVolume.ScaledValue; set => CommissionVolume = Amount.CreateFromScaledValue(value); }
        [ProtoIgnore]
        public Amount CommissionVolume { get; set; }

        /// <summary>
        /// With SkipConstructor set, protobuf-net bypasses this and every other constructor when it
        /// creates an instance.
        /// </summary>
        private ApiBet()
        {
        }

        /// <summary>
        /// Assigns all thirteen members in one tuple deconstruction. Positions pair by order, so
        /// reordering either side silently swaps same-typed values such as Confirmed and Resolved,
        /// or Stake and ProfitLoss.
        /// </summary>
        public ApiBet(
            Guid id,
            DateTime created,
            EProviderIdentity provider,
            Amount stake,
            PlayerOdds odds,
            DateTime? confirmed,
            EBetPlacementStatus placementStatus,
            EBetRejectReason rejectReason,
            DateTime? resolved,
            EBetResult result,
            EBetVoidReason voidReason,
            Amount profitLoss,
            Amount commissionVolume) =>
            (Id, Created, Provider, Stake, Odds, Confirmed, PlacementStatus, RejectReason,
                Resolved, Result, VoidReason, ProfitLoss, CommissionVolume)
            =
            (id, created, provider, stake, odds, confirmed, placementStatus, rejectReason,
                resolved, result, voidReason, profitLoss, commissionVolume);


        public override string ToString()
        {
            // The log form shows stake, odds, placement status and result, but no timestamps or
            // profit and loss.
            return $"Bet {Id.ShortId()} => {Stake} @ {Odds} ({PlacementStatus}, {Result})";
        }
    }
}

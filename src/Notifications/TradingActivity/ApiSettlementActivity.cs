/*
 * Publishes a settled bet to an activity stream under the base string activity.settlement. It
 * carries the advertising id, selection, stake, odds, currency and the resolution time, result and
 * profit or loss. Only a parameterless constructor exists, so the required AdvertisingId,
 * Selection and CurrencyCode must be set by an object initializer. The Guid and amounts travel on
 * the protobuf wire as text and scaled integers.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.TradingActivity
{
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.SettlementActivity)]
    public class ApiSettlementActivity : ApiNotificationBase, IApiDataPayload
    {
        // BetId
        [ProtoMember(10, IsRequired = false, Name = "BetId")]
        private string BetIdValue { get => BetId.ToString(); set => BetId = Guid.TryParse(value, out var v) ? v : Guid.Empty; }
        /// <summary>
        /// Set through BetIdValue when read from protobuf; text that Guid.TryParse rejects leaves
        /// Guid.Empty.
        /// </summary>
        [ProtoIgnore] public Guid BetId { get; set; }

        [ProtoMember(11)]
        // AdvertisingId
        public required string AdvertisingId { get; set; }

        // Selection
        [ProtoMember(12)]
        public required ApiBetSelection Selection { get; set; }

        // Created
        [ProtoMember(13)]
        public DateTime Created { get; set; }

        // Provider
        [ProtoMember(14)]
        public EProviderIdentity Provider { get; set; }

        // Stake
        [ProtoMember(15)]
        public long ScaledStake { get => Stake.ScaledValue; set => Stake = Amount.CreateFromScaledValue(value); }
        [ProtoIgnore] public Amount Stake { get; set; }

        // Odds
        [ProtoMember(16)]
        public int ScaledOdds { get => Odds.ScaledValue; set => Odds = PlayerOdds.CreateFromScaledValue(value); }
        /// <summary>
        /// Serialized only as the int ScaledOdds, field 16.
        /// </summary>
        [ProtoIgnore] public PlayerOdds Odds { get; set; }

        // CurrencyCode
        [ProtoMember(17)]
        public required string CurrencyCode { get; set; }

        // Resolved
        [ProtoMember(18)]
        public DateTime? Resolved { get; set; }

        // Result
        [ProtoMember(19)]
        public EBetResult Result { get; set; }

        // ProfitLoss
        [ProtoMember(20)]
        public long ScaledProfitLoss { get => ProfitLoss.ScaledValue; set => ProfitLoss = Amount.CreateFromScaledValue(value); }
        /// <summary>
        /// ProfitLoss is serialized only as ScaledProfitLoss, field 20, which rebuilds it with
        /// CreateFromScaledValue.
        /// </summary>
        [ProtoIgnore]
        public Amount ProfitLoss { get; set; }

        public ApiSettlementActivity()
            : base("activity.settlement")
        {
        }

        public override string ToString()
        {
            // The log form omits the currency, result and profit or loss.
            return $"Bet {BetId.ShortId()} from {AdvertisingId} => {Stake} @ {Odds}";
        }
    }
}

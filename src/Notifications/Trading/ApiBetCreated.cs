/*
 * Notifies a user that a bet was created under an order, carrying the order and bet ids, provider,
 * stake and odds. The order-id constructor derives the notification's base string from the order,
 * and the full constructor chains to it before filling the rest. Guids and amounts travel on the
 * protobuf wire through private string and scaled-integer properties.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;
using MITERIO.Contracts.Extensions;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading
{
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.BetCreated)]
    public class ApiBetCreated : ApiNotificationBase, IUserApiPayload
    {
        // OrderId
        [ProtoIgnore] public Guid OrderId { get; set; }

        /// <summary>
        /// Same Guid-as-text scheme as BetId: text that does not parse becomes Guid.Empty.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "OrderId")]
        private string OrderIdValue { get => OrderId.ToString(); set => OrderId = Guid.TryParse(value, out var v) ? v : Guid.Empty; }

        // UserName
        [ProtoMember(11)]
        public required string UserName { get; set; }

        // BetId
        [ProtoIgnore] public Guid BetId { get; set; }

        [ProtoMember(12, IsRequired = false, Name = "BetId")]
        private string BetIdValue { get => BetId.ToString(); set => BetId = Guid.TryParse(value, out var v) ? v : Guid.Empty; }

        // Provider
        [ProtoMember(13)]
        public EProviderIdentity Provider { get; set; }

        // Stake
        [ProtoMember(14)]
        public long ScaledStake { get => Stake.ScaledValue; set => Stake = Amount.CreateFromScaledValue(value); }
        [ProtoIgnore]
        public Amount Stake { get; set; }

        // Odds
        [ProtoMember(15)]
        public int ScaledOdds { get => Odds.ScaledValue; set => Odds = PlayerOdds.CreateFromScaledValue(value); }
        [ProtoIgnore]
        public PlayerOdds Odds { get; set; }

        /// <summary>
        /// Passes an empty base string. protobuf-net, told to skip constructors, does not run this
        /// when deserializing.
        /// </summary>
        private ApiBetCreated()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Builds the base string as trade.orders. followed by the Guid's default hyphenated text.
        /// UserName is required and not set here, so callers of this overload must supply it in an
        /// object initializer.
        /// </summary>
        public ApiBetCreated(Guid orderId)
            : base($"trade.orders.{orderId}")
        {
            OrderId = orderId;
        }

        /// <summary>
        /// SetsRequiredMembers lets callers skip an initializer, because UserName is assigned
        /// below.
        /// </summary>
        [SetsRequiredMembers]
        public ApiBetCreated(
            Guid orderId,
            string userName,
            Guid betId,
            EProviderIdentity provider,
            Amount stake,
            PlayerOdds odds)
            : this(orderId)
        {
            UserName = userName;
            BetId = betId;
            Provider = provider;
            Stake = stake;
            Odds = odds;
        }

        public override string ToString()
        {
            return $"Order {OrderId.ShortId()} => Bet {BetId.ShortId()} created: {Stake} @ {Odds}";
        }
    }
}

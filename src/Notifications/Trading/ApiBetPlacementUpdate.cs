/*
 * Reports a change in a bet's placement under an order: its status, reject reason, confirmation
 * time, and the stake and odds that were confirmed. Construction mirrors the bet-created
 * notification, deriving the base string from the order id. ToString picks what to show by status.
 * Guids travel as text, and stake and odds as scaled integers, on the protobuf wire.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading
{
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.BetPlacementUpdate)]
    public class ApiBetPlacementUpdate : ApiNotificationBase, IUserApiPayload
    {
        // OrderId
        [ProtoIgnore] public Guid OrderId { get; set; }

        /// <summary>
        /// OrderId text that does not parse on read falls back to Guid.Empty rather than failing.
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

        // Confirmed
        [ProtoMember(20)]
        public DateTime? Confirmed { get; set; }

        // Status
        [ProtoMember(21)]
        public EBetPlacementStatus Status { get; set; }

        // Reject Reason
        [ProtoMember(22)]
        public EBetRejectReason RejectReason { get; set; }

        // Stake
        [ProtoMember(23)]
        public long ScaledStake { get => Stake.ScaledValue; set => Stake = Amount.CreateFromScaledValue(value); }
        [ProtoIgnore]
        public Amount Stake { get; set; }

        // Odds
        [ProtoMember(24)]
        public int ScaledConfirmedOdds { get => ConfirmedOdds.ScaledValue; set => ConfirmedOdds = PlayerOdds.CreateFromScaledValue(value); }
        /// <summary>
        /// Its wire form is the int field 24, ScaledConfirmedOdds, whose setter rebuilds this value
        /// via PlayerOdds.CreateFromScaledValue.
        /// </summary>
        [ProtoIgnore]
        public PlayerOdds ConfirmedOdds { get; set; }

        private ApiBetPlacementUpdate()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// The base string is trade.orders. plus the order Guid, matching the form used by the
        /// created and settlement notifications for the same order.
        /// </summary>
        public ApiBetPlacementUpdate(Guid orderId)
            : base($"trade.orders.{orderId}")
        {
            OrderId = orderId;
        }

        /// <summary>
        /// Fills every member after chaining to the order-id constructor, which has already set
        /// OrderId and the base string.
        /// </summary>
        [SetsRequiredMembers]
        public ApiBetPlacementUpdate(
            Guid orderId,
            string userName,
            Guid betId,
            DateTime? confirmed,
            EBetPlacementStatus status,
            EBetRejectReason rejectReason,
            Amount stake,
            PlayerOdds confirmedOdds)
            : this(orderId)
        {
            OrderId = orderId;
            UserName = userName;
            BetId = betId;
            Confirmed = confirmed;
            Status = status;
            RejectReason = rejectReason;
            Stake = stake;
            ConfirmedOdds = confirmedOdds;
        }

        public override string ToString()
        {
            // Only Unmatched and Matched show stake and confirmed odds. Any other status, such as
            // a rejection, shows the reject reason instead.
            if (Status == EBetPlacementStatus.Unmatched || Status == EBetPlacementStatus.Matched)
            {
                return $"Order {OrderId.ShortId()}, Bet {BetId.ShortId()} placement update => {Status} ({Stake} @ {ConfirmedOdds})";
            }

            return $"Order {OrderId.ShortId()}, Bet {BetId.ShortId()} placement update => {Status} ({RejectReason})";
        }
    }
}

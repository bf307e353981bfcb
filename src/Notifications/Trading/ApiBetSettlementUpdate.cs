/*
 * Reports a bet's settlement under an order: when it resolved, the result, any void reason and the
 * profit or loss. It is built like the other order notifications, with the base string taken from
 * the order id. ToString shows different detail for void, undecided and other results. Ids cross
 * the protobuf wire as text, and ProfitLoss as a scaled long.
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
    [PayloadType(ApiPayload.BetSettlementUpdate)]
    public class ApiBetSettlementUpdate : ApiNotificationBase, IUserApiPayload
    {
        // OrderId
        [ProtoIgnore] public Guid OrderId { get; set; }

        [ProtoMember(10, IsRequired = false, Name = "OrderId")]
        private string OrderIdValue { get => OrderId.ToString(); set => OrderId = Guid.TryParse(value, out var v) ? v : Guid.Empty; }

        // UserName
        [ProtoMember(11)]
        public required string UserName { get; set; }

        // BetId
        [ProtoIgnore] public Guid BetId { get; set; }

        /// <summary>
        /// BetId is written as Guid text, and text that fails Guid.TryParse reads back as
        /// Guid.Empty.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = "BetId")]
        private string BetIdValue { get => BetId.ToString(); set => BetId = Guid.TryParse(value, out var v) ? v : Guid.Empty; }

        // Resolved
        [ProtoMember(20)]
        public DateTime? Resolved { get; set; }

        // Result
        [ProtoMember(21)]
        public EBetResult Result { get; set; }

        // VoidReason
        [ProtoMember(22)]
        public EBetVoidReason VoidReason { get; set; }

        // Profit/Loss
        [ProtoMember(23)]
        public long ScaledProfitLoss { get => ProfitLoss.ScaledValue; set => ProfitLoss = Amount.CreateFromScaledValue(value); }
        /// <summary>
        /// Only ScaledProfitLoss, field 23, is serialized; reading it recreates this Amount through
        /// CreateFromScaledValue.
        /// </summary>
        [ProtoIgnore]
        public Amount ProfitLoss { get; set; }

        private ApiBetSettlementUpdate()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// The base string becomes trade.orders. followed by the order Guid. UserName stays unset,
        /// so this overload needs an object initializer.
        /// </summary>
        public ApiBetSettlementUpdate(Guid orderId)
            : base($"trade.orders.{orderId}")
        {
            OrderId = orderId;
        }

        [SetsRequiredMembers]
        public ApiBetSettlementUpdate(
            Guid orderId,
            string userName,
            Guid betId,
            DateTime? resolved,
            EBetResult result,
            EBetVoidReason voidReason,
            Amount profitLoss)
            : this(orderId)
        {
            UserName = userName;
            BetId = betId;
            Resolved = resolved;
            Result = result;
            VoidReason = voidReason;
            ProfitLoss = profitLoss;
        }

        public override string ToString()
        {
            // Checked in order: Void shows the void reason, Undecided shows only the result, and
            // every other result shows profit or loss.
            if (Result == EBetResult.Void)
            {
                return $"Order {OrderId.ShortId()}, Bet {BetId.ShortId()} settlement update => {Result} ({VoidReason})";
            }
            if (Result == EBetResult.Undecided)
            {
                return $"Order {OrderId.ShortId()}, Bet {BetId.ShortId()} settlement update => {Result}";
            }
            return $"Order {OrderId.ShortId()}, Bet {BetId.ShortId()} settlement update => {Result} ({ProfitLoss})";
        }
    }
}

/*
 * Carries an order's settlement outcome as a protobuf notification: settlement status, profit or
 * loss as a scaled Amount, and the final home and away scores. OrderId travels as a string that
 * becomes Guid.Empty if unparseable. Deserialization skips constructors, so the
 * trade.orders.{orderId} base string exists only for instances built in code.
 */
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoContract(SkipConstructor = true),
 CompatibilityLevel(CompatibilityLevel.Level300),
 PayloadType(ApiPayload.OrderSettlementUpdate)]
public class ApiOrderSettlementUpdate : ApiNotificationBase, IUserApiPayload
{
    [ProtoIgnore]
    public Guid OrderId { get; set; }

    [ProtoMember(10, Name = nameof(OrderId))]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(11)]
    public required string UserName { get; set; }
    
    [ProtoMember(12)] public EOrderSettlementStatus Status { get; set; }
    
    [ProtoMember(13)]
    public long ScaledProfitLoss { get => ProfitLoss.ScaledValue; set => ProfitLoss = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount ProfitLoss { get; set; }

    /// <summary>
    /// These final scores are plain ints, whereas ApiOrder holds them as nullable, so a zero here
    /// cannot be told apart from a score that was never set.
    /// </summary>
    [ProtoMember(14)] public int HomeFinalScore { get; set; }
    [ProtoMember(15)] public int AwayFinalScore { get; set; }

    private ApiOrderSettlementUpdate() : base(string.Empty)
    {
    }

    public ApiOrderSettlementUpdate(Guid orderId) : base($"trade.orders.{orderId}")
    {
        OrderId = orderId;
    }
    
    /// <summary>
    /// this(orderId) has already set OrderId and the base string before the remaining arguments are
    /// copied.
    /// </summary>
    [SetsRequiredMembers]
    public ApiOrderSettlementUpdate(Guid orderId, string userName, EOrderSettlementStatus status, Amount profitLoss, int homeFinalScore, int awayFinalScore) : this(orderId)
    {
        OrderId = orderId;
        UserName = userName;
        Status = status;
        ProfitLoss = profitLoss;
        HomeFinalScore = homeFinalScore;
        AwayFinalScore = awayFinalScore;
    }

    /// <summary>
    /// ProfitLoss is formatted through Amount's own string conversion, and the id is shortened with
    /// ShortId.
    /// </summary>
    public override string ToString()
    {
        return $"Order Settlement ({OrderId.ShortId()}) => {Status}, P/L: {ProfitLoss}";
    }
}

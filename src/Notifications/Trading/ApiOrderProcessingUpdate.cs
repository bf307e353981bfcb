/*
 * Carries an order's processing state as a protobuf notification: status, failure and cancellation
 * reasons, and the confirmed and waiting stakes with their average odds. Amounts and odds cross
 * the wire as scaled integers backed by [ProtoIgnore] properties. OrderId crosses as a string that
 * becomes Guid.Empty if it does not parse. Constructors are skipped on deserialization, so the
 * trade.orders.{orderId} base string is set only for instances built in code.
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
 PayloadType(ApiPayload.OrderProcessingUpdate)]
public class ApiOrderProcessingUpdate : ApiNotificationBase, IUserApiPayload
{
    /// <summary>
    /// RequestId has no wire counterpart, so it never crosses serialization and is null on every
    /// deserialized instance.
    /// </summary>
    [ProtoIgnore]
    public Guid? RequestId { get; set; }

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
    [ProtoMember(12)] public EOrderProcessingStatus Status { get; set; }
    [ProtoMember(13)] public EOrderFailureReason FailureReason { get; set; }
    /// <summary>
    /// CancellationReason is not a parameter of the full constructor and keeps its default unless
    /// assigned separately.
    /// </summary>
    [ProtoMember(14)] public EOrderCancellationReason CancellationReason { get; set; }
    
    [ProtoMember(20)]
    public long ScaledConfirmedStake { get => ConfirmedStake.ScaledValue; set => ConfirmedStake = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount ConfirmedStake { get; set; }

    [ProtoMember(21)]
    public int ScaledAverageConfirmedOdds { get => AverageConfirmedOdds.ScaledValue; set => AverageConfirmedOdds = PlayerOdds.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public PlayerOdds AverageConfirmedOdds { get; set; }
    
    [ProtoMember(22)]
    public long ScaledWaitingStake { get => WaitingStake.ScaledValue; set => WaitingStake = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount WaitingStake { get; set; }
    
    /// <summary>
    /// Waiting odds have their own scaled pair, so the confirmed and waiting portions each report
    /// their own average.
    /// </summary>
    [ProtoMember(23)]
    public int ScaledAverageWaitingOdds { get => AverageWaitingOdds.ScaledValue; set => AverageWaitingOdds = PlayerOdds.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public PlayerOdds AverageWaitingOdds { get; set; }

    private ApiOrderProcessingUpdate() : base(string.Empty)
    {
    }

    public ApiOrderProcessingUpdate(Guid orderId) : base($"trade.orders.{orderId}")
    {
        OrderId = orderId;
    }

    /// <summary>
    /// Chains to the id constructor and fills the remaining fields, leaving RequestId and
    /// CancellationReason unset.
    /// </summary>
    [SetsRequiredMembers]
    public ApiOrderProcessingUpdate(Guid orderId, string userName, EOrderProcessingStatus status, EOrderFailureReason failureReason, Amount confirmedStake,
        PlayerOdds averageConfirmedOdds, Amount waitingStake, PlayerOdds averageWaitingOdds) : this(orderId)
    {
        UserName = userName;
        Status = status;
        FailureReason = failureReason;
        ConfirmedStake = confirmedStake;
        AverageConfirmedOdds = averageConfirmedOdds;
        WaitingStake = waitingStake;
        AverageWaitingOdds = averageWaitingOdds;
    }

    public override string ToString()
    {
        return $"Order {OrderId.ShortId()} processing => {Status}";
    }
}

using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

/// <summary>
/// Full parlay order detail payload. Contains the complete order detail including
/// all selections, processing state, settlement state, and bet state.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.ParlayOrder)]
public class ApiParlayOrder : ApiNotificationBase, IApiOrder
{
    // Constructor for serialization
    private ApiParlayOrder() : base(string.Empty) { }

    /// <summary>
    /// The topic uses the same trade.orders.{id} form as single orders.
    /// </summary>
    public ApiParlayOrder(Guid orderId) : base($"trade.orders.{orderId}")
    {
        Id = orderId;
    }

    //
    // Identification
    //

    [ProtoIgnore]
    public Guid? RequestId { get; set; }

    /// <summary>
    /// A null RequestId is written as ApiConstant.EmptyGuidString. On read, null, empty or
    /// unparseable text gives Guid.Empty, never null.
    /// </summary>
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var id) ? Guid.Empty : id;
    }

    [ProtoIgnore]
    public Guid Id { get; init; }

    /// <summary>
    /// Id is init-only. On read it is set from this text, and unparseable text gives Guid.Empty.
    /// </summary>
    [ProtoMember(10, Name = "Id")]
    private string IdValue
    {
        get => Id.ToString();
        init => Id = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    [ProtoMember(11)]
    public required string UserName { get; set; }

    [ProtoMember(12)]
    public DateTime Created { get; init; }

    [ProtoMember(13)]
    public DateTime LastUpdated { get; init; }

    [ProtoIgnore]
    public Guid ClientId { get; init; }

    [ProtoMember(14, Name = "ClientId")]
    private string ClientIdValue
    {
        get => ClientId.ToString();
        init => ClientId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    //
    // Customer Order request
    // 

    [ProtoMember(30)]
    public long ScaledRequestedStake
    {
        get => RequestedStake.ScaledValue;
        // Requested stake and odds are serialized only in scaled form. The ProtoIgnore values are
        // rebuilt here.
        init => RequestedStake = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount RequestedStake { get; init; }

    [ProtoMember(31)]
    public int ScaledRequestedOdds
    {
        get => RequestedOdds.ScaledValue;
        init => RequestedOdds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public PlayerOdds RequestedOdds { get; init; }

    //
    // Selections
    // 
    
    [ProtoMember(20)]
    public required List<ApiParlaySelection> Selections { get; set; }

    //
    // Order processing state
    // 

    [ProtoMember(60)]
    public EOrderProcessingStatus ProcessingStatus { get; init; }

    [ProtoMember(61)]
    public EOrderFailureReason FailureReason { get; init; }

    /// <summary>
    /// Tag 65 sits apart from 60 to 63. Tags, not declaration order, fix the wire layout.
    /// </summary>
    [ProtoMember(65)]
    public EOrderCancellationReason CancellationReason { get; init; }

    //
    // Confirmed order acceptance approved by LP
    // 

    [ProtoMember(62)]
    public long ScaledConfirmedStake
    {
        get => ConfirmedStake.ScaledValue;
        // Confirmed stake and odds are rebuilt from their scaled wire values on read.
        init => ConfirmedStake = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount ConfirmedStake { get; init; }

    [ProtoMember(63)]
    public int ScaledConfirmedOdds
    {
        get => ConfirmedOdds.ScaledValue;
        init => ConfirmedOdds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public PlayerOdds ConfirmedOdds { get; init; }

    //
    // Order settlement state
    // 

    [ProtoMember(70)]
    public EOrderSettlementStatus SettlementStatus { get; init; }

    [ProtoMember(71)]
    public long ScaledProfitLoss
    {
        get => ProfitLoss.ScaledValue;
        init => ProfitLoss = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount ProfitLoss { get; init; }

    /// <summary>
    /// The player club commission volume.
    /// </summary>
    [ProtoMember(81)]
    public long ScaledCommissionVolume
    {
        get => CommissionVolume.ScaledValue;
        init => CommissionVolume = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount CommissionVolume { get; init; }

    //
    // Customer Bet state
    // 

    [ProtoMember(80)]
    public ApiBet Bet { get; set; }

    /// <summary>
    /// Processing and settlement status are both shown because this payload carries both.
    /// </summary>
    public override string ToString()
        => $"Parlay Order ({Id.ShortId()}) => {RequestedStake} @ {RequestedOdds} ({ProcessingStatus}, {SettlementStatus})";

    /// <summary>
    /// No constructor or initializer runs on read, and an empty list writes no entries, so
    /// Selections can arrive null. This replaces a null list with an empty one to keep the required
    /// member non-null.
    /// </summary>
    [ProtoAfterDeserialization]
    private void OnDeserialized()
    {
        Selections = Selections.NotNull([]);
    }
}

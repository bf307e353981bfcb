/*
 * Carries an order's request-time details as a protobuf notification: user, client order id, side,
 * type, requested stake and odds, selection, and event state. Unlike ApiOrder, its properties have
 * public setters, and it holds no confirmed or settlement amounts. Guids cross the wire as strings
 * and stake and odds as scaled integers, each backed by a [ProtoIgnore] property. Deserialization
 * skips constructors, so only instances built in code get the trade.orders.{orderId} base string.
 */
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoContract(SkipConstructor = true),
 CompatibilityLevel(CompatibilityLevel.Level300),
 PayloadType(ApiPayload.OrderAccepted)]
public class ApiOrderAccepted : ApiNotificationBase, IUserApiPayload
{
    [ProtoIgnore]
    public Guid OrderId { get; set; }

    /// <summary>
    /// An OrderId string that fails to parse becomes Guid.Empty instead of failing the read.
    /// </summary>
    [ProtoMember(10, Name = nameof(OrderId))]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(11)]
    public required string UserName { get; set; }

    [ProtoIgnore]
    public Guid ClientOrderId { get; set; }

    /// <summary>
    /// ClientOrderId is a second, separate id sent at tag 12 and parsed with the same leniency as
    /// OrderId.
    /// </summary>
    [ProtoMember(12, Name = nameof(ClientOrderId))]
    private string ClientOrderIdValue
    {
        get => ClientOrderId.ToString();
        set => ClientOrderId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(13)] public DateTime Created { get; set; }
    [ProtoMember(20)] public EExpireType ExpireType { get; set; }
    [ProtoMember(21)] public DateTime? Expiry { get; set; }
    [ProtoMember(22)] public EOrderSide Side { get; set; }
    [ProtoMember(23)] public EOrderType OrderType { get; set; }
    
    /// <summary>
    /// The scaled property stores nothing of its own, so setting either ScaledRequestedStake or
    /// RequestedStake changes the other.
    /// </summary>
    [ProtoMember(30)]
    public long ScaledRequestedStake { get => RequestedStake.ScaledValue; set => RequestedStake = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount RequestedStake { get; set; }

    [ProtoMember(31)]
    public int ScaledRequestedOdds { get => RequestedOdds.ScaledValue; set => RequestedOdds = PlayerOdds.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public PlayerOdds RequestedOdds { get; set; }

    /// <summary>
    /// Among the order notifications in this namespace, only this one carries Sport. Tags 40 to 42
    /// place it ahead of LeagueId and SelectionKey on the wire.
    /// </summary>
    [ProtoMember(40)] public ESport Sport { get; set; }
    [ProtoMember(41)] public long LeagueId { get; set; }
    [ProtoMember(42)] public required TreeKey SelectionKey { get; set; }
    [ProtoMember(50)] public DateTime EventStartTime { get; set; }
    [ProtoMember(51)] public EEventPhase Phase { get; set; }
    [ProtoMember(52)] public EClockPeriod ClockPeriod { get; set; }
    [ProtoMember(53)] public int EventRunningTime { get; set; }
    [ProtoMember(54)] public int HomeTeamBetScore { get; set; }
    [ProtoMember(55)] public int AwayTeamBetScore { get; set; }
    [ProtoMember(60)] public EOrderProcessingStatus ProcessingStatus { get; set; }

    private ApiOrderAccepted() : base(string.Empty)
    {
    }

    /// <summary>
    /// Sets only OrderId and the base string; UserName and SelectionKey are required, so callers of
    /// this constructor must supply them in an initializer.
    /// </summary>
    public ApiOrderAccepted(Guid orderId) : base($"trade.orders.{orderId}")
    {
        OrderId = orderId;
    }

    /// <summary>
    /// Chains to the id constructor for OrderId and the base string, then copies every remaining
    /// argument.
    /// </summary>
    [SetsRequiredMembers]
    public ApiOrderAccepted(Guid orderId, string userName, Guid clientOrderId, DateTime created, EExpireType expireType, DateTime? expiry, EOrderSide side, EOrderType orderType,
        Amount requestedStake, PlayerOdds requestedOdds, ESport sport, long leagueId, TreeKey selectionKey,
        DateTime eventStartTime, EEventPhase phase, EClockPeriod clockPeriod, int eventRunningTime, int homeTeamBetScore, int awayTeamBetScore,
        EOrderProcessingStatus processingStatus) : this(orderId)
    {
        UserName = userName;
        ClientOrderId = clientOrderId;
        Created = created;
        ExpireType = expireType;
        Expiry = expiry;
        Side = side;
        OrderType = orderType;
        RequestedStake = requestedStake;
        RequestedOdds = requestedOdds;
        Sport = sport;
        LeagueId = leagueId;
        SelectionKey = selectionKey;
        EventStartTime = eventStartTime;
        EventRunningTime = eventRunningTime;
        Phase = phase;
        ClockPeriod = clockPeriod;
        HomeTeamBetScore = homeTeamBetScore;
        AwayTeamBetScore = awayTeamBetScore;
        ProcessingStatus = processingStatus;
    }

    /// <summary>
    /// Short log form with the id, requested stake and odds only; status and selection are left
    /// out.
    /// </summary>
    public override string ToString()
    {
        return $"Order {OrderId.ShortId()} created => {RequestedStake} @ {RequestedOdds}";
    }
}

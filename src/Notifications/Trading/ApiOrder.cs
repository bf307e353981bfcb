/*
 * Carries the full state of one trading order as a protobuf notification, from the request through
 * processing to settlement. Guids travel as strings, and money and odds travel as scaled integers.
 * Each goes through a private or wire-only property paired with a [ProtoIgnore] property that code
 * reads and writes. The contract skips constructors, so deserialized instances never run either
 * constructor. The defaults and the trade.orders.{id} string passed to the base class therefore
 * apply only to instances built in code.
 */
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoContract(SkipConstructor = true),
 CompatibilityLevel(CompatibilityLevel.Level300),
 PayloadType(ApiPayload.Order)]
public class ApiOrder : ApiNotificationBase, IApiOrder
{
    [ProtoIgnore]
    public Guid? RequestId { get; set; }

    /// <summary>
    /// RequestId goes on the wire at tag 1 through this string property, and a null id is written
    /// as ApiConstant.EmptyGuidString.
    /// </summary>
    [ProtoMember(1, Name = "RequestId")]
    private string? RequestIdValue
    {
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Null, empty or unparseable text becomes Guid.Empty, so once this setter runs RequestId
        // holds a Guid value, never null.
        set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var p) ? Guid.Empty : p;
    }

    [ProtoIgnore]
    public Guid Id { get; init; }

    [ProtoMember(10, Name = nameof(Id))]
    private string IdValue
    {
        get => Id.ToString();
        // A malformed id becomes Guid.Empty instead of throwing, so deserialization carries on
        // with an empty id.
        init => Id = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(11)]
    public required string UserName { get; set; }

    [ProtoMember(12)] public DateTime Created { get; init; }
    [ProtoMember(13)] public DateTime LastUpdated { get; init; }

    /// <summary>
    /// Neither public constructor sets ClientId, so it stays Guid.Empty unless set in an
    /// initializer or read from tag 14.
    /// </summary>
    [ProtoIgnore]
    public Guid ClientId { get; init; }

    [ProtoMember(14, Name = nameof(ClientId))]
    private string ClientIdValue
    {
        get => ClientId.ToString();
        init => ClientId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(20)] public EExpireType ExpireType { get; init; }
    [ProtoMember(21)] public DateTime? Expiry { get; init; }
    
    /// <summary>
    /// The getter reads Amount.ScaledValue and init rebuilds the Amount from it, so the scaled and
    /// unscaled properties share one value; every Scaled* member below follows the same pairing.
    /// </summary>
    [ProtoMember(30)]
    public long ScaledRequestedStake { get => RequestedStake.ScaledValue; init => RequestedStake = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount RequestedStake { get; init; }

    [ProtoMember(31)]
    public int ScaledRequestedOdds { get => RequestedOdds.ScaledValue; init => RequestedOdds = PlayerOdds.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public PlayerOdds RequestedOdds { get; init; }
    
    [ProtoMember(40)] public required TreeKey SelectionKey { get; init; }
    [ProtoMember(41)] public long LeagueId { get; init; }
    [ProtoMember(50)] public DateTime EventStartTime { get; init; }
    [ProtoMember(51)] public EEventPhase Phase { get; init; }
    [ProtoMember(52)] public EClockPeriod ClockPeriod { get; init; }
    [ProtoMember(53)] public int EventRunningTime { get; init; }
    [ProtoMember(54)] public int HomeTeamBetScore { get; init; }
    [ProtoMember(55)] public int AwayTeamBetScore { get; init; }
    /// <summary>
    /// ToString compares this against Processed by enum order, so the order of
    /// EOrderProcessingStatus values affects which format it picks.
    /// </summary>
    [ProtoMember(60)] public EOrderProcessingStatus ProcessingStatus { get; init; }
    [ProtoMember(61)] public EOrderFailureReason FailureReason { get; init; }
    /// <summary>
    /// Tag 65 is declared between 61 and 62: protobuf matches fields by tag, not by declaration
    /// position, and each tag must stay unique in the class.
    /// </summary>
    [ProtoMember(65)] public EOrderCancellationReason CancellationReason { get; init; }
    [ProtoMember(62)]
    public long ScaledConfirmedStake { get => ConfirmedStake.ScaledValue; init => ConfirmedStake = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount ConfirmedStake { get; init; }

    [ProtoMember(63)]
    public int ScaledAverageConfirmedOdds { get => AverageConfirmedOdds.ScaledValue; init => AverageConfirmedOdds = PlayerOdds.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public PlayerOdds AverageConfirmedOdds { get; init; }
    
    [ProtoMember(64)]
    public long ScaledWaitingStake { get => WaitingStake.ScaledValue; init => WaitingStake = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount WaitingStake { get; init; }

    [ProtoMember(70)] public EOrderSettlementStatus SettlementStatus { get; init; }
    [ProtoMember(71)]
    public long ScaledProfitLoss { get => ProfitLoss.ScaledValue; init => ProfitLoss = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount ProfitLoss { get; init; }

    /// <summary>
    /// CommissionVolume is not a parameter of the full constructor, so it keeps its default unless
    /// set in an initializer or read from tag 81.
    /// </summary>
    [ProtoMember(81)]
    public long ScaledCommissionVolume { get => CommissionVolume.ScaledValue; init => CommissionVolume = Amount.CreateFromScaledValue(value); }
    
    [ProtoIgnore]
    public Amount CommissionVolume { get; init; }

    /// <summary>
    /// These final scores are nullable, so a missing score stays distinct from a score of zero.
    /// </summary>
    [ProtoMember(72)] public int? HomeTeamFinalScore { get; init; }
    [ProtoMember(73)] public int? AwayTeamFinalScore { get; init; }
    [ProtoMember(80)] public List<ApiBet>? Bets { get; init; }

    /// <summary>
    /// Passes an empty string to the base class and sets nothing else; with SkipConstructor,
    /// deserialization bypasses this constructor as well.
    /// </summary>
    private ApiOrder() : base(string.Empty)
    {
    }

    /// <summary>
    /// Builds the base string from the id. Expiry becomes a non-null DateTime.MinValue, while
    /// Created and EventStartTime are set to the value they would default to anyway.
    /// </summary>
    public ApiOrder(Guid id) : base($"trade.orders.{id}")
    {
        Id = id;
        Expiry = DateTime.MinValue;
        Created = DateTime.MinValue;
        EventStartTime = DateTime.MinValue;
    }

    /// <summary>
    /// [SetsRequiredMembers] exempts callers from setting UserName and SelectionKey in an
    /// initializer. Because ApiOrder(id) runs first, the Expiry assigned here replaces
    /// DateTime.MinValue and may be null again. ClientId, CancellationReason and CommissionVolume
    /// keep their defaults.
    /// </summary>
    [SetsRequiredMembers]
    public ApiOrder(Guid? requestId, Guid id, string userName, DateTime created, DateTime lastUpdated, EExpireType expireType, DateTime? expiry, Amount requestedStake, PlayerOdds requestedOdds,
        TreeKey selectionKey, long leagueId, DateTime eventStartTime, int eventRunningTime, EEventPhase phase, EClockPeriod clockPeriod, int homeTeamBetScore, int awayTeamBetScore,
        EOrderProcessingStatus processingStatus, EOrderFailureReason failureReason, Amount confirmedStake, PlayerOdds averageConfirmedOdds, Amount waitingStake,
        EOrderSettlementStatus settlementStatus, Amount profitLoss, int? homeTeamFinalScore, int? awayTeamFinalScore, List<ApiBet> bets) : this(id)
    {
        RequestId = requestId;
        UserName = userName;
        Created = created;
        LastUpdated = lastUpdated;
        ExpireType = expireType;
        Expiry = expiry;
        RequestedStake = requestedStake;
        RequestedOdds = requestedOdds;
        SelectionKey = selectionKey;
        LeagueId = leagueId;
        EventStartTime = eventStartTime;
        EventRunningTime = eventRunningTime;
        Phase = phase;
        ClockPeriod = clockPeriod;
        HomeTeamBetScore = homeTeamBetScore;
        AwayTeamBetScore = awayTeamBetScore;
        ProcessingStatus = processingStatus;
        FailureReason = failureReason;
        ConfirmedStake = confirmedStake;
        AverageConfirmedOdds = averageConfirmedOdds;
        WaitingStake = waitingStake;
        SettlementStatus = settlementStatus;
        ProfitLoss = profitLoss;
        HomeTeamFinalScore = homeTeamFinalScore;
        AwayTeamFinalScore = awayTeamFinalScore;
        Bets = bets;
    }

    /// <summary>
    /// Picks one of three formats by status. Below Processed, it shows the requested stake, odds
    /// and selection. At or above Processed with a zero ConfirmedStake, it shows only
    /// FailureReason. Otherwise it shows settlement status, confirmed stake and average odds. For
    /// example, a Processed order with ConfirmedStake 0 takes the middle branch, whatever its
    /// SettlementStatus.
    /// </summary>
    public override string ToString()
    {
        return ProcessingStatus < EOrderProcessingStatus.Processed
            ? $"Order ({Id.ShortId()}) => {ProcessingStatus}: {RequestedStake} @ {RequestedOdds} [{SelectionKey}]"
            : ProcessingStatus >= EOrderProcessingStatus.Processed && ConfirmedStake == decimal.Zero
                ? $"Order {Id.ShortId()} => {ProcessingStatus}: {FailureReason}"
                : $"Order {Id.ShortId()} => {ProcessingStatus}: {SettlementStatus} {ConfirmedStake} @ {AverageConfirmedOdds} [{SelectionKey}]";
    }
}

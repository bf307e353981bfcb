/*
 * Describes one leg of a parlay order as an immutable protobuf-net message. It holds the selection
 * key and event context, the odds as a scaled integer, and the settlement outcome.
 */
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoBuf.ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
public class ApiParlaySelection
{
    [ProtoBuf.ProtoMember(10)]
    public required TreeKey SelectionKey { get; init; }

    [ProtoBuf.ProtoMember(11)]
    public long LeagueId { get; init; }

    [ProtoBuf.ProtoMember(20)]
    public DateTime EventStartTime { get; init; }

    [ProtoBuf.ProtoMember(21)]
    public EEventPhase Phase { get; init; }

    [ProtoBuf.ProtoMember(22)]
    public EClockPeriod ClockPeriod { get; init; }

    [ProtoBuf.ProtoMember(23)]
    public int EventRunningTime { get; init; }

    [ProtoBuf.ProtoMember(24)]
    public int HomeBetScore { get; init; }

    [ProtoBuf.ProtoMember(25)]
    public int AwayBetScore { get; init; }
    
    [ProtoBuf.ProtoMember(30)]
    public int ScaledOdds
    {
        get => Odds.ScaledValue;
        // Writes Odds, so an object initializer that sets both ScaledOdds and Odds keeps whichever
        // assignment comes last.
        init => Odds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoBuf.ProtoIgnore]
    public PlayerOdds Odds { get; init; }

    [ProtoBuf.ProtoMember(40)]
    public ESelectionError SelectionError { get; init; }

    /// <summary>
    /// Nullable, so an absent final score stays null instead of reading as zero.
    /// </summary>
    [ProtoBuf.ProtoMember(50)]
    public int? HomeFinalScore { get; init; }

    [ProtoBuf.ProtoMember(51)]
    public int? AwayFinalScore { get; init; }

    [ProtoBuf.ProtoMember(52)]
    public EBetResult Result { get; init; }

    [ProtoBuf.ProtoMember(53)]
    public EBetVoidReason VoidReason { get; init; }

    /// <summary>
    /// Prints Odds through its own ToString, not the scaled integer.
    /// </summary>
    public override string ToString() => $"Parlay Selection ({SelectionKey}) @ {Odds} [{Result}, {VoidReason}]";
}

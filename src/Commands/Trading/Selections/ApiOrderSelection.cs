/*
 * Represents one selection within an order: its key, the lowest acceptable odds and two score
 * values. The odds cross protobuf as a scaled integer through ScaledMinimumOdds.
 */
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Trading.Selections;

[ProtoContract(SkipConstructor = true), CompatibilityLevel(CompatibilityLevel.Level300)]
public class ApiOrderSelection
{
    [ProtoMember(1)]
    public required TreeKey SelectionKey { get; set; }

    [ProtoMember(2)]
    public int ScaledMinimumOdds
    {
        get => MinimumOdds.ScaledValue;
        set => MinimumOdds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public PlayerOdds MinimumOdds { get; set; }

    [ProtoMember(3)]
    public int HomeScore { get; set; }
    
    [ProtoMember(4)]
    public int AwayScore { get; set; }
    
    /// <summary>
    /// SelectionKey is left unset here, so callers of this constructor must supply it in an
    /// initializer.
    /// </summary>
    public ApiOrderSelection()
    {

    }

    /// <summary>
    /// This constructor is private, so outside code goes through the decimal overload below, which
    /// reaches it.
    /// </summary>
    [SetsRequiredMembers]
    ApiOrderSelection(TreeKey selectionKey, PlayerOdds minimumOdds,  int homeScore = 0, int awayScore = 0)
    {
        SelectionKey = selectionKey;
        MinimumOdds  = minimumOdds;
        HomeScore    = homeScore;
        AwayScore    = awayScore;
    }

    /// <summary>
    /// Odds and scores that are omitted default to zero. new(minimumOdds) creates the PlayerOdds
    /// from the decimal before chaining.
    /// </summary>
    [SetsRequiredMembers]
    public ApiOrderSelection(TreeKey selectionKey, decimal minimumOdds = 0m, int homeScore = 0, int awayScore = 0) : 
        this(selectionKey, new(minimumOdds), homeScore, awayScore)
    {
    }
}

using ProtoBuf;
using MITERIO.Contracts.Enumerations;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain;

/// <summary>
/// This model is used to deliver team details to the users of the exchange API.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
public class ApiTeamModel
{
    /// <summary>
    /// Parameterless constructor for serialization.
    /// </summary>
    public ApiTeamModel()
    {
    }

    /// <summary>
    /// The exchange-assigned unique ID for the team.
    /// </summary>
    [ProtoMember(10)]
    public long Id { get; init; }

    /// <summary>
    /// The sport this team plays.
    /// </summary>
    [ProtoMember(11)]
    public ESport Sport { get; init; }

    /// <summary>
    /// The typical 'Simple' team name, which is the canonical published name of this team, translated if supported in the localization requested by the original request that triggered publication of this model.
    /// </summary>
    [ProtoMember(12)]
    public required string Name { get; init; }

    /// <summary>
    /// The age group that this team is targeted at.
    /// </summary>
    [ProtoMember(13)]
    public EAgeGroup AgeGroup { get; init; }

    /// <summary>
    /// Whether this team is in a Women's category.
    /// </summary>
    [ProtoMember(14)]
    public bool IsWomen { get; init; }

    /// <summary>
    /// Whether this team is a reserve team.
    /// A reserve team is a team made up of players from a club's lower ranked teams, who train with the main team during the week and come off the bench to play in matches.
    /// </summary>
    [ProtoMember(15)]
    public bool IsReserveTeam { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {
        // Example: Id 5, Name "Rovers", a women's reserve team gives "Team 5 => Rovers <AgeGroup>
        // (W) (R)"; a false flag adds nothing. AgeGroup prints through the enum's own ToString.
        return $"Team {Id} => {Name} {AgeGroup}{(IsWomen ? " (W)" : "")}{(IsReserveTeam ? " (R)" : "")}";
    }
}

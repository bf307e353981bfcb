/*
 * Pairs a parlay selection key with the odds that were checked and any error found, as a
 * protobuf-net message. The odds travel as a scaled integer that rebuilds PlayerOdds on read.
 */
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoBuf.ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
public class ApiParlaySelectionValidation
{
    public ApiParlaySelectionValidation() { }

    /// <summary>
    /// Sets Key, so the compiler accepts this constructor without an object initializer for the
    /// required member.
    /// </summary>
    [SetsRequiredMembers]
    public ApiParlaySelectionValidation(TreeKey key, PlayerOdds odds, ESelectionError error)
    {
        Key = key;
        Odds = odds;
        Error = error;
    }

    [ProtoBuf.ProtoMember(10)]
    public required TreeKey Key { get; set; }

    [ProtoBuf.ProtoMember(11)]
    public int ScaledOdds
    {
        get => Odds.ScaledValue;
        set => Odds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoBuf.ProtoIgnore]
    public PlayerOdds Odds { get; set; }

    [ProtoBuf.ProtoMember(12)]
    public ESelectionError Error { get; set; }
}

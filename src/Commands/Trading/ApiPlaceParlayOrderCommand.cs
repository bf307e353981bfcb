/*
 * Describes placing one order over several selections with a shared stake and minimum odds. Unlike
 * the other trading commands, it sets SkipConstructor to false, so protobuf-net runs the
 * parameterless constructor first. Selections therefore starts as an empty list and RequestId as a
 * fresh Guid before any field is read. Stake and minimum odds cross as scaled integers and OrderId
 * as a string.
 */
using System.Diagnostics.CodeAnalysis;
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Commands.Trading.Selections;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Trading;

[ProtoContract(SkipConstructor = false), CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId(ApiPayload.PlaceParlayOrderCommand)]
[PayloadType(ApiPayload.PlaceParlayOrderCommand)]
public class ApiPlaceParlayOrderCommand : IApiUserCommand
{
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        set => RequestId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }
    
    [ProtoMember(2)]
    public string?                      SecurityToken   { get; set; }
    
    [ProtoMember(3)]
    public  string? UserName   { get; set; }
    
    [ProtoIgnore]
    public Guid OrderId { get; set; }

    [ProtoMember(10, Name = "OrderId")]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    /// <summary>
    /// Without OverwriteList, protobuf appends incoming selections to the list the constructor
    /// created, which is still empty at that point.
    /// </summary>
    [ProtoMember(11)]
    public required List<ApiOrderSelection>             Selections { get; set; }

    [ProtoMember(12)]
    public Int64 ScaledStake
    {
        get => Stake.ScaledValue;
        set => Stake = Amount.CreateFromScaledValue(value);
    }
    
    [ProtoIgnore]
    public Amount                                       Stake              { get; set; }

    [ProtoMember(13)]
    public int ScaledMinimumOdds
    {
        get => MinimumOdds.ScaledValue;
        set => MinimumOdds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public PlayerOdds                                   MinimumOdds {  get; set; }

    /// <summary>
    /// Because protobuf runs the constructor here, a message without field 1 keeps this newly
    /// generated id instead of Guid.Empty.
    /// </summary>
    [ProtoIgnore]
    public Guid RequestId { get; set; } = Guid.NewGuid();

    /// <summary>
    /// This constructor assigns Selections but carries no SetsRequiredMembers, so the compiler
    /// still makes callers of new ApiPlaceParlayOrderCommand() set Selections in an initializer.
    /// </summary>
    public ApiPlaceParlayOrderCommand()
    {
        Selections = [];
    }

    [SetsRequiredMembers]
    public ApiPlaceParlayOrderCommand(Guid orderId, List<ApiOrderSelection> selections, Amount stake, PlayerOdds minimumOdds)
    {
        OrderId   = orderId;
        Selections = selections;
        Stake     = stake;
        MinimumOdds = minimumOdds;
    }

    /// <summary>
    /// This constructor takes the same fields as the one above in a different order. Omitting
    /// selections or passing null gives an empty list. Neither constructor sets UserName.
    /// </summary>
    [SetsRequiredMembers]
    public ApiPlaceParlayOrderCommand(Guid orderId, Amount stakeAmount, PlayerOdds minimumOdds, List<ApiOrderSelection>? selections = null)
    {
        OrderId    = orderId;
        Stake      = stakeAmount;
        MinimumOdds = minimumOdds;
        Selections = selections ?? [];
    }

    [ProtoIgnore]
    public EApiCommand Id => EApiCommand.PlaceParlayOrder;

    [ProtoIgnore]
    public string? Origin { get; set; }


    public override string ToString()
    {
        return $"PlaceParlayOrder {OrderId.ShortId()} ({UserName}) => {Stake} @ {MinimumOdds} with {Selections.Count} selections";
    }
}

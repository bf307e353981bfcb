/*
 * Describes placing an order on a single selection. The ApiOrderSelection carries the selection
 * key and minimum odds, alongside a stake, a provider list and expiry settings. The stake crosses
 * protobuf as a 64-bit scaled value and the ids as strings, in the same way as the other trading
 * commands. The short constructor builds the selection from a key and odds, then delegates to the
 * main one, which fills the core fields and starts Providers empty.
 */
using System.Diagnostics.CodeAnalysis;
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Commands.Trading.Selections;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Trading;

[ProtoContract(SkipConstructor = true), CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId(ApiPayload.PlaceOrderCommand)]
[PayloadType(ApiPayload.PlaceOrderCommand)]
public class ApiPlaceOrderCommand : IApiUserCommand
{
    
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        set => RequestId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    [ProtoMember(2)]
    public string? SecurityToken { get; set; }
    
    [ProtoMember(3)]
    public string? UserName { get; set; }

    [ProtoIgnore]
    public Guid OrderId { get; set; }

    [ProtoMember(10, Name = "OrderId")]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    [ProtoMember(11)]
    public required ApiOrderSelection               Selection       { get; set; }
    
    [ProtoMember(12)]
    public Int64 ScaledStake
    {
        get => Stake.ScaledValue;
        set => Stake = Amount.CreateFromScaledValue(value);
    }
    
    [ProtoIgnore]
    public Amount                                     Stake           { get; set; }
    
    /// <summary>
    /// Providers is required, yet the parameterless constructor leaves it unset, so code using that
    /// constructor must set it in an initializer. Protobuf bypasses that check and fills the list
    /// only from entries present. Because of OverwriteList, it replaces the list instead of
    /// appending.
    /// </summary>
    [ProtoMember(20, OverwriteList = true)]
    public required List<ApiProviderSelection>        Providers       { get; set; }

    
    [ProtoMember(30)]
    public EExpireType                                ExpireType      { get; set; }
    
    [ProtoMember(31)]
    public int                                        ExpirySeconds   { get; set; }
    
    [ProtoIgnore]
    public Guid RequestId { get; set; } = Guid.NewGuid();

    public ApiPlaceOrderCommand() {}

    /// <summary>
    /// The odds are cast to decimal so that the public decimal constructor of ApiOrderSelection can
    /// be called, because its PlayerOdds constructor is private. That constructor then builds a
    /// PlayerOdds again from the decimal.
    /// </summary>
    [SetsRequiredMembers]
    public ApiPlaceOrderCommand(Guid orderId, TreeKey selectionKey, Amount stake, PlayerOdds minimumOdds, string? userName = null) : 
        this(orderId, new ApiOrderSelection(selectionKey, (decimal)minimumOdds), stake, userName)
    {
    }

    [SetsRequiredMembers]
    public ApiPlaceOrderCommand(Guid orderId, ApiOrderSelection selection, Amount stake,string? userName = null)
    {
        this.OrderId  = orderId;
        this.Selection  = selection;
        this.Stake      = stake;
        this.UserName   = userName;
        this.Providers  = [];
    }

    [ProtoIgnore]
    public EApiCommand Id => EApiCommand.PlaceOrder;

    [ProtoIgnore]
    public string? Origin { get; set; }

    public override string ToString()
    {
        // ToString reads fields of Selection, so it expects Selection to be assigned.
        return $"PlaceOrder {OrderId.ShortId()} ({UserName}) => {Stake} @ {Selection.MinimumOdds} on selection {Selection.SelectionKey}";
    }
}

/*
 * Describes placing an order with a side, order type, odds, stake, score values, provider choices,
 * expiry, dark-order settings and a source tag. Odds and amounts cross protobuf as scaled integers
 * through public wrapper properties. OrderId and RequestId cross as strings, and Guid.Empty takes
 * the place of text that does not parse. The full constructor fills the core order fields and
 * starts Providers empty. Everything else, from expiry to the dark-order minimum, stays at its
 * default until an object initializer sets it.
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
[WellKnownId(ApiPayload.PlaceExchangeOrderCommand)]
[PayloadType(ApiPayload.PlaceExchangeOrderCommand)]
public class ApiPlaceExchangeOrderCommand : IApiUserCommand
{
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        set => RequestId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }
    
    [ProtoMember(2)]
    public         string?   SecurityToken { get; set; }
    
    [ProtoMember(3)]
    public         string?   UserName      { get; set; }

    [ProtoIgnore]
    public Guid OrderId { get; set; }

    /// <summary>
    /// Field numbers belong to each message, so OrderId sits at 10 here while the cancel command
    /// uses 11.
    /// </summary>
    [ProtoMember(10, Name = "OrderId")]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    [ProtoMember(11)]
    public required TreeKey                              SelectionKey           { get; set; }
    
    [ProtoMember(12)]
    public         EOrderSide                            Side           { get; set; }
    
    [ProtoMember(13)]
    public         EOrderType                            OrderType      { get; set; }
    
    /// <summary>
    /// Field 14 holds Odds in scaled integer form. Reading it returns Odds.ScaledValue, and writing
    /// it rebuilds the whole PlayerOdds through CreateFromScaledValue.
    /// </summary>
    [ProtoMember(14)]
    public int ScaledOdds
    {
        get => Odds.ScaledValue;
        set => Odds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public         PlayerOdds                            Odds           { get; set; }

    /// <summary>
    /// Stake uses a 64-bit scaled value, unlike the 32-bit odds, and round-trips through
    /// Amount.CreateFromScaledValue in the same way.
    /// </summary>
    [ProtoMember(15)]
    public Int64 ScaledStake
    {
        get => Stake.ScaledValue;
        set => Stake = Amount.CreateFromScaledValue(value);
    }
    
    [ProtoIgnore]
    public         Amount                                Stake { get; set; }

    [ProtoMember(20)]
    public         int                                   HomeBetScore { get; set; }

    [ProtoMember(21)]
    public         int                                   AwayBetScore { get; set; }


    /// <summary>
    /// OverwriteList makes protobuf-net replace any list already in Providers instead of appending
    /// to it. Only the parameterized constructor assigns an empty list, so after protobuf, which
    /// skips constructors here, Providers is set only when the message holds entries.
    /// </summary>
    [ProtoMember(22, OverwriteList = true)]
    public         List<ApiProviderSelection>            Providers      { get; set; }


    [ProtoMember(30)]
    public        EExpireType                            ExpireType      { get; set; }
    
    [ProtoMember(31)]
    public         int                                   ExpirySeconds { get; set; }
        
    [ProtoMember(40)]
    public         bool                                  IsDarkOrder { get; set; }
    
    /// <summary>
    /// The dark-order minimum is serialized independently of IsDarkOrder; nothing in this type ties
    /// the two together.
    /// </summary>
    [ProtoMember(41)]
    public Int64 ScaledMinStakeForDarkOrder
    {
        get => MinStakeForDarkOrder.ScaledValue;
        set => MinStakeForDarkOrder = Amount.CreateFromScaledValue(value);
    }
    
    [ProtoIgnore]
    public         Amount                                MinStakeForDarkOrder { get; set; }
    
    [ProtoMember(50)]
    public EBetslipSource                                Source { get; set; }

    [ProtoIgnore]
    public Guid RequestId { get; set; } = Guid.NewGuid();

    public ApiPlaceExchangeOrderCommand() { }

    /// <summary>
    /// userName defaults to null. SetsRequiredMembers covers SelectionKey, the only required
    /// member.
    /// </summary>
    [SetsRequiredMembers]
    public ApiPlaceExchangeOrderCommand(Guid orderId, TreeKey selectionKey, EOrderSide side, EOrderType orderType, PlayerOdds odds, Amount stake, string? userName = null)
    {
        this.OrderId      = orderId;
        this.SelectionKey = selectionKey;
        this.Side         = side;
        this.OrderType    = orderType;
        this.Odds         = odds;
        this.Stake        = stake;
        this.UserName     = userName;
        this.Providers    = [];
    }

    [ProtoIgnore]
    public EApiCommand Id => EApiCommand.PlaceExchangeOrder;

    [ProtoIgnore]
    public string? Origin { get; set; }


    
    public override string ToString()
    {
        return $"PlaceExchangeOrder {OrderId.ShortId()} ({UserName}) => {Side} {OrderType} {Stake} @ {Odds} on {SelectionKey}";
    }
}

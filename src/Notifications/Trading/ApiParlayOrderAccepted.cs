/*
 * Notifies a user that a parlay order was accepted, as a protobuf-net payload. Guids travel as
 * strings through private mapped properties. The stake and odds travel as scaled integers, which
 * rebuild the Amount and PlayerOdds values on read. Deserialization skips constructors, so
 * OnDeserialized runs afterwards to keep Selections from being null. The full constructor chains
 * to the one that sets OrderId and the base string.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.ParlayOrderAccepted)]
public class ApiParlayOrderAccepted : ApiNotificationBase, IUserApiPayload
{
    // Constructor for serialization
    private ApiParlayOrderAccepted() : base(string.Empty) { }

    /// <summary>
    /// The base string embeds the order id: "trade.orders." followed by the Guid's default text.
    /// </summary>
    public ApiParlayOrderAccepted(Guid orderId) : base($"trade.orders.{orderId}")
    {
        OrderId = orderId;
    }

    //
    // Identification
    //

    [ProtoIgnore]
    public Guid OrderId { get; set; }

    [ProtoMember(10, Name = "OrderId")]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        // Unparsable text becomes Guid.Empty. Because the property is not nullable, an id missing
        // from the message also stays Guid.Empty.
        set => OrderId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    [ProtoMember(11)]
    public required string UserName { get; set; }

    [ProtoIgnore]
    public Guid ClientOrderId { get; set; }

    [ProtoMember(12, Name = "ClientOrderId")]
    private string ClientOrderIdValue
    {
        get => ClientOrderId.ToString();
        set => ClientOrderId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    [ProtoMember(13)]
    public DateTime Created { get; set; }

    //
    // Customer Order request
    // 

    [ProtoMember(30)]
    public long ScaledRequestedStake
    {
        get => RequestedStake.ScaledValue;
        // Setting the scaled value replaces RequestedStake, so the two properties are one value
        // seen two ways, and only this one is serialized.
        set => RequestedStake = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount RequestedStake { get; set; }

    [ProtoMember(31)]
    public int ScaledRequestedOdds
    {
        get => RequestedOdds.ScaledValue;
        set => RequestedOdds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public PlayerOdds RequestedOdds { get; set; }

    //
    // Selections
    // 

    [ProtoMember(40)]
    public required List<ApiParlaySelection> Selections { get; set; }

    //
    // Order state. Should be Accepted in this message
    // 

    [ProtoMember(60)]
    public EOrderProcessingStatus ProcessingStatus { get; set; }

    public override string ToString() 
        => $"Order {OrderId.ShortId()} created => {RequestedStake} @ {RequestedOdds}";

    [SetsRequiredMembers]
    public ApiParlayOrderAccepted(Guid orderId, string userName, Guid clientOrderId, DateTime created,
        Amount requestedStake, PlayerOdds requestedOdds, List<ApiParlaySelection> selections,
        EOrderProcessingStatus processingStatus) : this(orderId)
    {
        UserName = userName;
        ClientOrderId = clientOrderId;
        Created = created;
        RequestedStake = requestedStake;
        RequestedOdds = requestedOdds;
        Selections = selections;
        ProcessingStatus = processingStatus;
    }

    [ProtoAfterDeserialization]
    private void OnDeserialized()
    {
        // Selections is required, but SkipConstructor means no initializer ran, so a message with
        // no selections leaves it null. An empty list is passed to NotNull as the replacement.
        Selections = Selections.NotNull([]);
    }
}

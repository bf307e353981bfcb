/*
 * Describes a request to cancel one order, named by OrderId on the selection SelectionKey, in a
 * form that protobuf-net, Orleans and System.Text.Json can each carry. Protobuf sees the two Guids
 * only as strings, through private shadow properties, so a string that is absent or does not parse
 * becomes Guid.Empty instead of raising an error. Serializers use the parameterless constructor.
 * Callers and JSON use the two-argument one, which also satisfies the required SelectionKey.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Trading;

[ProtoContract(SkipConstructor = true), CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId(ApiPayload.CancelOrderCommand)]
[PayloadType(ApiPayload.CancelOrderCommand)]
public class ApiCancelOrderCommand : IApiUserCommand
{
    /// <summary>
    /// Protobuf field 1 carries RequestId as text. The getter formats the Guid, and the setter
    /// falls back to Guid.Empty when TryParse fails.
    /// </summary>
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        set => RequestId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }
    
    [ProtoMember(2)]
    public string?      SecurityToken { get; set; }

    [ProtoMember(3)]
    public string? UserName { get; set; }

    [ProtoMember(10)]
    public required TreeKey SelectionKey { get; set; }

    [ProtoIgnore]
    public Guid OrderId { get; set; }

    [ProtoMember(11, Name = "OrderId")]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }

    /// <summary>
    /// The initializer gives callers who construct the command a fresh id. SkipConstructor stops
    /// protobuf from running it, so a message without field 1 arrives with Guid.Empty.
    /// </summary>
    [ProtoIgnore]
    public Guid RequestId { get; set; } = Guid.NewGuid();

    public ApiCancelOrderCommand() { }

    [JsonConstructor]
    [SetsRequiredMembers]
    public ApiCancelOrderCommand(TreeKey selectionKey, Guid orderId)
    {
        this.SelectionKey = selectionKey;
        this.OrderId      = orderId;
    }

    [ProtoIgnore]
    public EApiCommand Id => EApiCommand.CancelOrder;

    [ProtoIgnore]
    public string? Origin { get; set; }


    public override string ToString()
    {
        return $"CancelOrder ({this.UserName}) for order {this.OrderId.ToString()}";
    }
}

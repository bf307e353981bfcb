/*
 * Carries an order's rejection as a protobuf notification: user, status, failure reason, the order
 * id and a separate client order id. Guids cross the wire as strings, and any value that fails to
 * parse becomes Guid.Empty. RequestId is init-only here and, as in ApiOrder, goes out at tag 1.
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

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

[ProtoContract(SkipConstructor = true),
 CompatibilityLevel(CompatibilityLevel.Level300),
 PayloadType(ApiPayload.OrderRejected)]
public class ApiOrderRejected : ApiNotificationBase, IUserApiPayload
{
    [ProtoIgnore]
    public Guid? RequestId { get; init; }

    [ProtoMember(1, Name = nameof(RequestId))]
    private string? RequestIdValue
    {
        // A null RequestId is written as ApiConstant.EmptyGuidString. On read, null, empty or
        // unparseable text yields Guid.Empty, so a read RequestId is never null once this runs.
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        init => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var p) ? Guid.Empty : p;
    }

    [ProtoIgnore]
    public Guid OrderId { get; set; }

    [ProtoMember(10, Name = nameof(OrderId))]
    private string OrderIdValue
    {
        get => OrderId.ToString();
        set => OrderId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(11)]
    public required string UserName { get; set; }

    [ProtoIgnore]
    public Guid ClientOrderId { get; set; }

    [ProtoMember(12, Name = nameof(ClientOrderId))]
    private string ClientOrderIdValue
    {
        get => ClientOrderId.ToString();
        set => ClientOrderId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoMember(13)] public EOrderProcessingStatus Status { get; set; }
    [ProtoMember(14)] public EOrderFailureReason FailureReason { get; set; }

    private ApiOrderRejected() : base(string.Empty)
    {
    }

    public ApiOrderRejected(Guid orderId) : base($"trade.orders.{orderId}")
    {
        OrderId = orderId;
    }

    /// <summary>
    /// Takes no request id; because RequestId is init-only, it can only be supplied through an
    /// object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ApiOrderRejected(Guid orderId, string userName, Guid clientOrderId, EOrderProcessingStatus status, EOrderFailureReason failureReason) : this(orderId)
    {
        UserName = userName;
        ClientOrderId = clientOrderId;
        Status = status;
        FailureReason = failureReason;
    }

    /// <summary>
    /// Log form with the short id, status and failure reason.
    /// </summary>
    public override string ToString()
    {
        return $"Order {OrderId.ShortId()} => {Status}: {FailureReason}";
    }
}

/*
 * Announces the API server's overall status as a protobuf-net payload under the fixed base string
 * "status.system". Status and the optional message travel at fields 10 and 11, and RequestId is
 * carried as text by a private mapped property.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Notifications.Health;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.ServerStatus)]
public class ApiServerStatusModel : ApiNotificationBase, IApiDataPayload
{
    // Constructor for deserialization
    public ApiServerStatusModel() : base("status.system") { }

    /// <summary>
    /// SetsRequiredMembers tells the compiler that this constructor satisfies any required members,
    /// so callers need no object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ApiServerStatusModel(Guid? requestId, EServerStatus status, string? message) : base("status.system")
    {
        RequestId = requestId;
        Status = status;
        Message = message;
    }

    [ProtoIgnore]
    public Guid? RequestId { get; set; }

    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Text that is empty or not a Guid is read back as Guid.Empty, not null.
        set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var id) ? Guid.Empty : id;
    }

    [ProtoMember(10)]
    public EServerStatus Status { get; set; }

    [ProtoMember(11)]
    public string? Message { get; set; }

    public override string ToString() => $"{this.TypeName()} => API server is now {Status} (reason: {Message ?? "unspecified"})";
}

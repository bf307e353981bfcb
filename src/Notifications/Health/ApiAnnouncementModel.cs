/*
 * Carries an announcement notification serialized with protobuf-net. The type, subject, message
 * with its encoding, and an optional maintenance window travel as fields 10 to 21, while RequestId
 * is written directly as a nullable Guid at field 1 and UserName is kept off the wire. The public
 * constructor passes the fixed string "status.announcement" to the base, but deserialization skips
 * it.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Health;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.Announcement)]
public class ApiAnnouncementModel : ApiNotificationBase, IUserApiPayload
{
    // Constructor for deserialization
    public ApiAnnouncementModel() : base("status.announcement") { }

    [ProtoMember(1)]
    public Guid? RequestId { get; set; }

    [ProtoIgnore]
    public required string UserName { get; set; }

    [ProtoMember(10)]
    public EApiAnnouncementType Type { get; set; }

    [ProtoMember(11)]
    public required string Subject { get; set; }

    [ProtoMember(12)]
    public EApiAnnouncementMessageEncoding MessageEncoding { get; set; }

    [ProtoMember(13)]
    public required string Message { get; set; }

    [ProtoMember(20)]
    public DateTime? MaintenanceStart { get; set; }

    [ProtoMember(21)]
    public DateTime? MaintenanceEnd { get; set; }

    public override string ToString() => $"{this.TypeName()} => {Type}: {Message}";
}

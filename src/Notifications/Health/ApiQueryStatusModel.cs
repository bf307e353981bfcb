using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;

namespace MITERIO.Api.Client.Contracts.Notifications.Health;

/// <summary>
/// Sentinel notification published after all results of a query have been streamed to the client.
/// Indicates the server is no longer sending result data for the given RequestId. The Success flag
/// tells whether the query completed; RootCount and NestedCount give the number of entities delivered.
/// </summary>
[ProtoBuf.ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.QueryStatus)]
public class ApiQueryStatusModel : ApiNotificationBase, IApiDataPayload
{
    // Constructor for deserialization
    private ApiQueryStatusModel() : base(string.Empty) { }

    /// <summary>
    /// The topic carries the request id in its default hyphenated Guid text. With only a request
    /// id, this reports a successful query that delivered no entities.
    /// </summary>
    public ApiQueryStatusModel(Guid requestId, long rootCount = 0, long nestedCount = 0, bool success = true) :
        base($"status.query.{requestId}")
    {
        RequestId = requestId;
        RootCount = rootCount;
        NestedCount = nestedCount;
        Success = success;
    }

    [ProtoBuf.ProtoIgnore]
    public Guid? RequestId { get; set; }

    [ProtoBuf.ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Blank or unparseable text becomes Guid.Empty, so RequestId is never null after
        // deserialization sets this field.
        set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var id) ? Guid.Empty : id;
    }

    [ProtoBuf.ProtoMember(10)]
    public bool Success { get; set; }

    [ProtoBuf.ProtoMember(11)]
    public long RootCount { get; set; }

    [ProtoBuf.ProtoMember(12)]
    public long NestedCount { get; set; }

    /// <summary>
    /// This total is not sent. Receivers recompute it from the two counts, e.g. 2 roots plus 15
    /// nested gives 17.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public long TotalCount => RootCount + NestedCount;

    /// <summary>
    /// On failure, only the request id and FAILED are printed. On success, counts follow, e.g.
    /// "DONE [17 entities delivered across 2 roots]".
    /// </summary>
    public override string ToString() =>
        $"{this.TypeName()} => {RequestId} {(Success ? "DONE" : "FAILED")}" +
        $"{(Success ? $" [{TotalCount} entities delivered across {RootCount} roots]" : "")}";
}

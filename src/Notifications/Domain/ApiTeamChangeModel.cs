using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain;

/// <summary>
/// A notification message for Clients to receive permanent or temporary name and other changes for Teams such as home/away translations.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.TeamChange)]
public class ApiTeamChangeModel : ApiNotificationBase, IApiDataPayload
{
    /// <summary>
    /// The correlation identifier for this request, if one was provided. This allows the client to match a request that triggered transfer of this data payload with the broadcast of the request through the API.
    /// </summary>
    [ProtoIgnore]
    public Guid? RequestId { get; init; }


    /// <summary>
    /// Internal serialization helper for <see cref="RequestId"/>.
    /// </summary>
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        // A null RequestId is sent as ApiConstant.EmptyGuidString, so the field always carries
        // text.
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Empty or unparseable text is read as Guid.Empty. A received RequestId is therefore
        // non-null once this field is set.
        init => RequestId = value.IsNullOrEmpty() ? Guid.Empty : Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }


    /// <summary>
    /// The nature of the change.
    /// </summary>
    [ProtoMember(10)]
    public EEntityChange Change { get; init; }

    /// <summary>
    /// The ID of this team (and IF the new team data is null, this is the ID we should delete or revert if possible).
    /// </summary>
    [ProtoMember(11)]
    public long Id { get; init; }

    /// <summary>
    /// The new or updated team date - OR if this is a to delete or revert this team change, null.
    /// </summary>
    [ProtoMember(12)]
    public ApiTeamModel? Team { get; init; }

    /// <summary>
    /// Parameterless constructor for serialization.
    /// </summary>
    public ApiTeamChangeModel()
    {
        // SkipConstructor means deserialized instances do not run this. The "support" topic is
        // only applied to instances created in code.
        Topic = "support";
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        // A null Team means only Id and Change can be printed. Otherwise " (W)" and " (R)" are
        // appended for women and reserve teams, and both may appear together, e.g. "... Name U21
        // (W) (R)".
        return Team is null ? $"Team {Id} {Change}" : $"Team {Team.Id} {Change} => {Team.Name} {Team.AgeGroup}{(Team.IsWomen ? " (W)" : "")}{(Team.IsReserveTeam ? " (R)" : "")}";
    }
}

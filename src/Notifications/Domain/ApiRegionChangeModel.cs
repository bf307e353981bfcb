using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain;

/// <summary>
/// Regions specify where the teams are based, and help distinguish between teams with the same name ie Reading UK vs Reading US.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.RegionChange)]
public class ApiRegionChangeModel : ApiNotificationBase, IApiDataPayload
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
        // The helper always yields text. A null RequestId is sent as ApiConstant.EmptyGuidString.
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Empty or unparseable text is read as Guid.Empty, so a received RequestId is non-null
        // whenever this field is set.
        init => RequestId = value.IsNullOrEmpty() ? Guid.Empty : Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }


    /// <summary>
    /// The nature of the change.
    /// </summary>
    [ProtoMember(10)]
    public EEntityChange Change { get; init; }

    /// <summary>
    /// The ID of this region.
    /// </summary>
    [ProtoMember(11)]
    public long Id { get; init; }

    /// <summary>
    /// The updated region details. If this is null, the client should delete or revert the region from the id and change properties. If this is an addition, this is where the new region's data is delivered.
    /// </summary>
    [ProtoMember(12)]
    public ApiRegionModel? Region { get; init; }

    /// <summary>
    /// Parameterless constructor for serialization.
    /// </summary>
    public ApiRegionChangeModel()
    {
        // Protobuf-net skips constructors for this contract, so only instances built in code get
        // the "support" topic here.
        Topic = "support";
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        // With no Region, only Id and Change can be shown. Otherwise the Id printed is Region.Id,
        // not this payload's Id.
        return Region is null ? $"Region {Id} {Change}" : $"Region {Region.Id} {Change} => {Region.Name} ({Region.CountryCode})";
    }
}

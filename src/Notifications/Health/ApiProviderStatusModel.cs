/*
 * Reports a change in a provider's status, keyed by provider identity, as a protobuf-net payload.
 * The public constructors build the base string from the numeric enum value and set the identity,
 * status and optional reason. Deserialization skips every constructor and fills the fields
 * directly. RequestId travels as a string through a private mapped property rather than as a Guid.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Notifications.Health;

[ProtoBuf.ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.ProviderStatus)]
public class ApiProviderStatusModel : ApiNotificationBase, IProviderIdentityProvider, IApiDataPayload
{
    // Constructor for deserialization
    private ApiProviderStatusModel() : base(string.Empty) { }

    /// <summary>
    /// Uses the enum's integer value, so a provider whose value is 3 gives "status.provider.3".
    /// </summary>
    public ApiProviderStatusModel(EProviderIdentity providerIdentity) :
        base($"status.provider.{(int)providerIdentity}")
    {
        ProviderIdentity = providerIdentity;
    }

    public ApiProviderStatusModel(EProviderIdentity providerIdentity, EApiProviderStatus status, string? reason = null)
        : this(providerIdentity)
    {
        Status = status;
        Reason = reason;
    }

    [ProtoBuf.ProtoIgnore]
    public Guid? RequestId { get; set; }

    [ProtoBuf.ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // An empty or unparsable string yields Guid.Empty rather than null.
        set => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var id) ? Guid.Empty : id;
    }

    [ProtoBuf.ProtoMember(10)]
    public EProviderIdentity ProviderIdentity { get; set; }

    [ProtoBuf.ProtoMember(11)]
    public EApiProviderStatus Status { get; set; }

    [ProtoBuf.ProtoMember(12)]
    public string? Reason { get; set; }

    public override string ToString() => $"{this.TypeName()} => {ProviderIdentity} is now {Status} (reason: {Reason ?? "unspecified"})";
}

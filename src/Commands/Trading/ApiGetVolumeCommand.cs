/*
 * Asks for volume on one selection key, limited to a set of providers held as an
 * EProviderIdentityMask. The mask constructor turns None into All. The params constructor folds
 * individual EProviderIdentity values into a mask with AsMask and then delegates to it, so both
 * paths share that rule. The parameterless constructor and protobuf bypass it and keep the mask
 * exactly as assigned or received.
 */
using System.Diagnostics.CodeAnalysis;
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Trading;

[ProtoContract(SkipConstructor = true), CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId(ApiPayload.GetVolumeCommand)]
[PayloadType(ApiPayload.GetVolumeCommand)]
public class ApiGetVolumeCommand : IApiUserCommand
{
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
    public required TreeKey                  SelectionKey { get; set; }

    [ProtoMember(11)]
    public EProviderIdentityMask                        ProviderMask { get; set; }
    
    /// <summary>
    /// Timestamp is not sent by protobuf, and nothing in this type sets it.
    /// </summary>
    [ProtoIgnore]
    public DateTime?                                    Timestamp { get; set; }
    
    [ProtoIgnore]
    public Guid RequestId { get; set; } = Guid.NewGuid();

    public ApiGetVolumeCommand() {}

    [SetsRequiredMembers]
    public ApiGetVolumeCommand(TreeKey selectionKey, EProviderIdentityMask providerMask)
    {
        this.RequestId    = Guid.NewGuid();
        this.SelectionKey = selectionKey;
        // None becomes All, so new ApiGetVolumeCommand(key, EProviderIdentityMask.None) asks for
        // every provider that All covers. Any other mask is kept as given.
        this.ProviderMask = providerMask == EProviderIdentityMask.None ? EProviderIdentityMask.All : providerMask;
    }

    /// <summary>
    /// If no providers are passed and AsMask yields None for the empty array, the chained
    /// constructor widens the mask to All.
    /// </summary>
    [SetsRequiredMembers]
    public ApiGetVolumeCommand(TreeKey selectionKey, params EProviderIdentity[] providers) : this(selectionKey, providers.AsMask())
    {

    }

    [ProtoIgnore]
    public EApiCommand Id => EApiCommand.GetVolume;

    [ProtoIgnore]
    public string? Origin { get; set; }



    public override string ToString()
    {
        return $"GetVolume ({this.UserName}) for {SelectionKey} [{this.ProviderMask}]";
    }
}

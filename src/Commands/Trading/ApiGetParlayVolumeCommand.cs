/*
 * Bundles a list of ApiOrderSelection entries into one query whose command kind is always
 * GetParlayVolume. Both constructors leave Selections assigned; the parameterless one does so by
 * chaining with an empty list. Protobuf skips constructors here, so a hook that runs after
 * deserialization covers that path.
 */
using System.Diagnostics.CodeAnalysis;
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Commands.Trading.Selections;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Trading;

[ProtoContract(SkipConstructor = true),  CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId(ApiPayload.GetParlayVolumeCommand)]
[PayloadType(ApiPayload.GetParlayVolumeCommand)]
public class ApiGetParlayVolumeCommand : IApiUserCommand
{
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        set => RequestId = Guid.TryParse(value, out var id) ? id : Guid.Empty;
    }
    
    [ProtoMember(2)]
    public string? SecurityToken { get; set; }
    
    [ProtoMember(3)]
    public string? UserName { get; set; }

    [ProtoMember(11)]
    public required List<ApiOrderSelection> Selections { get; set; }

    /// <summary>
    /// SetsRequiredMembers holds here because the chained constructor assigns Selections.
    /// </summary>
    [SetsRequiredMembers]
    public ApiGetParlayVolumeCommand() : this([])
    {
    }

    [ProtoIgnore]
    public Guid RequestId { get; set; } = Guid.NewGuid();

    [SetsRequiredMembers]
    public ApiGetParlayVolumeCommand(List<ApiOrderSelection> selections)
    {
        Selections = selections;
    }

    [ProtoIgnore]
    public EApiCommand Id => EApiCommand.GetParlayVolume;

    [ProtoIgnore]
    public string? Origin { get; set; }

    public override string ToString()
    {
        return $"GetParlayVolume ({UserName}) for {Selections.Count} selections";
    }

    /// <summary>
    /// With SkipConstructor, a message that holds no selections leaves Selections unassigned. The
    /// hook stores what ProtoCoercion.NotNull returns for it, with an empty list as the fallback,
    /// and ToString later counts that list.
    /// </summary>
    [ProtoAfterDeserialization]
    void OnDeserialized()
    {
        Selections = ProtoCoercion.NotNull(Selections, []);
    }
}

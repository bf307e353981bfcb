/*
 * Defines the disconnect command: a message carrying a request id and the session's security
 * token, tagged with the Disconnect command number for both protobuf-net and Orleans
 * serialization. On the protobuf wire the Guid request id travels as a string through a private
 * property.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Orleans;
using ProtoBuf;
using ProtoBuf.Meta;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;

namespace MITERIO.Api.Client.Contracts.Commands.Connecting;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId((uint)EApiCommand.Disconnect)]
[PayloadType((int)EApiCommand.Disconnect)]
public class ApiDisconnectCommand : IApiCommand
{
    [ProtoMember(1, Name = nameof(RequestId))]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        // A missing or unparsable string yields Guid.Empty rather than an exception.
        set => RequestId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    /// <summary>
    /// The initializer gives each constructed command a new id; protobuf-net skips constructors for
    /// this type, so a deserialized command takes its id from field 1 via RequestIdValue.
    /// </summary>
    [ProtoIgnore] public Guid RequestId { get; set; } = Guid.NewGuid();

    [ProtoMember(2)] public string? SecurityToken { get; set; }

    public ApiDisconnectCommand()
    {
    }

    [SetsRequiredMembers]
    public ApiDisconnectCommand(string securityToken)
    {
        SecurityToken = securityToken;
    }

    [ProtoIgnore] public EApiCommand Id => EApiCommand.Disconnect;

    [ProtoIgnore] public string? Origin { get; set; }
}

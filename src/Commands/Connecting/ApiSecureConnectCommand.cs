/*
 * Defines the encrypted connect command: it carries a request id, an optional security token, an
 * opaque encrypted connect payload, the cipher that was applied and an optional authentication
 * tag. Protobuf-net and Orleans serialize it under the SecureConnect command number, and the Guid
 * request id goes over protobuf as a string through a private property.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Orleans;
using ProtoBuf;
using ProtoBuf.Meta;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Connecting;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
[GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
[WellKnownId((uint)EApiCommand.SecureConnect)]
[PayloadType((int)EApiCommand.SecureConnect)]
public class ApiSecureConnectCommand : IApiCommand
{
    [ProtoMember(1, Name = nameof(RequestId))]
    private string RequestIdValue
    {
        get => RequestId.ToString();
        // A missing or unparsable id string becomes Guid.Empty instead of throwing.
        set => RequestId = Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }

    [ProtoIgnore] public Guid RequestId { get; set; } = Guid.NewGuid();

    [ProtoMember(2)] public string? SecurityToken { get; set; }

    // ProtoBuf.Net failed to deserialize this correctly without an after deserialization callback.
    [ProtoMember(10)]
    public required byte[] EncryptedConnectCommand { get; set; }

    [ProtoAfterDeserialization]
    void OnDeserialized()
    {
        // Constructors do not run during protobuf deserialization, so when field 10 is absent this
        // hook supplies an empty array as the fallback for the required payload.
        EncryptedConnectCommand = ProtoCoercion.NotNull(EncryptedConnectCommand, Array.Empty<byte>());
    }

    /// <summary>
    /// Stays None when field 11 is absent from the message.
    /// </summary>
    [ProtoMember(11)] public ESecureConnectCipher Cipher { get; init; }

    /// <summary>
    /// Unlike the payload, this is not given a fallback after deserialization, so it stays null
    /// when field 12 is absent.
    /// </summary>
    [ProtoMember(12)] public byte[]? AuthenticationTag { get; init; }

    public ApiSecureConnectCommand()
    {
    }

    /// <summary>
    /// SetsRequiredMembers lets callers use this constructor without also setting the required
    /// payload in an object initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ApiSecureConnectCommand(byte[] encryptedConnectCommand)
    {
        EncryptedConnectCommand = encryptedConnectCommand;
    }

    [ProtoIgnore] public EApiCommand Id => EApiCommand.SecureConnect;

    [ProtoIgnore] public string? Origin { get; set; }
}

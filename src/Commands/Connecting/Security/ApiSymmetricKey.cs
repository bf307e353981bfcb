/*
 * Serializable symmetric key made of two byte arrays, a key and an IV, sent as protobuf fields 1
 * and 2.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoBuf.Meta;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Connecting.Security;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
public class ApiSymmetricKey
{
    [ProtoMember(1)] public required byte[] Key { get; set; }

    [ProtoMember(2)] public required byte[] IV { get; set; }

    public ApiSymmetricKey()
    {
    }

    [SetsRequiredMembers]
    public ApiSymmetricKey(byte[] key, byte[] iv)
    {
        Key = key;
        IV = iv;
    }

    /// <summary>
    /// Because protobuf-net skips the constructors, each array missing from the message receives an
    /// empty array as fallback here.
    /// </summary>
    [ProtoAfterDeserialization]
    void OnDeserialized()
    {
        Key = ProtoCoercion.NotNull(Key, Array.Empty<byte>());
        IV = ProtoCoercion.NotNull(IV, Array.Empty<byte>());
    }
}

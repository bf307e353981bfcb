/*
 * Serializable public key made of two byte arrays, a modulus and an exponent, sent as protobuf
 * fields 1 and 2.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoBuf.Meta;
using MITERIO.Contracts.Serialization;

namespace MITERIO.Api.Client.Contracts.Commands.Connecting.Security;

[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
public class ApiPublicKey
{
    [ProtoMember(1)] public required byte[] Modulus { get; set; }

    [ProtoMember(2)] public required byte[] Exponent { get; set; }

    public ApiPublicKey()
    {
    }

    [SetsRequiredMembers]
    public ApiPublicKey(byte[] modulus, byte[] exponent)
    {
        Modulus = modulus;
        Exponent = exponent;
    }

    /// <summary>
    /// SkipConstructor means no constructor runs when protobuf-net builds this object, so each
    /// array absent from the message is given an empty array as its fallback here.
    /// </summary>
    [ProtoAfterDeserialization]
    void OnDeserialized()
    {
        Modulus = ProtoCoercion.NotNull(Modulus, Array.Empty<byte>());
        Exponent = ProtoCoercion.NotNull(Exponent, Array.Empty<byte>());
    }
}

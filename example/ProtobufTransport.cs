using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Interfaces;
using ProtoBuf.Meta;

namespace MITERIO.Api.Client.Contracts.Example;

/// <summary>
/// The transport's part of the codec: the payload types of an assembly, keyed by their [PayloadType] ids.
/// </summary>
public sealed class PayloadRegistry : IApiPayloadRegistry
{
    private readonly Dictionary<int, Type> _types = new();
    private readonly Dictionary<Type, int> _ids = new();

    public PayloadRegistry(Assembly assembly)
    {
        // A repeated [PayloadType] id in the assembly makes Add throw, so construction fails
        // instead of one type silently replacing another. IsAssignableFrom also matches interfaces
        // and abstract types, but only those that carry the attribute are kept.
        foreach (var type in assembly.GetTypes().Where(type => typeof(IPayload).IsAssignableFrom(type)))
        {
            if (type.GetCustomAttribute<PayloadTypeAttribute>() is { } attribute)
            {
                _types.Add(attribute.Id, type);
                _ids.Add(type, attribute.Id);
            }
        }
    }

    /// <summary>
    /// Looks up the exact runtime type, not a base type. A payload class without [PayloadType]
    /// throws KeyNotFoundException.
    /// </summary>
    public int GetPayloadType(IPayload payload) => _ids[payload.GetType()];

    public bool TryGetSystemType(int payloadType, [NotNullWhen(true)] out Type? systemType) =>
        _types.TryGetValue(payloadType, out systemType);
}

/// <summary>
/// The transport's serializer: hands payloads on to protobuf-net, the binary wire format.
/// It declares MessagePack, the library's one binary format and what ApiPayloadCodec.Sniff reports for its bodies.
/// </summary>
public sealed class ProtobufSerializer : ISerializer
{
    public ESerializationFormat Encoding => ESerializationFormat.MessagePack;

    public byte[] Serialize(IPayload payload)
    {
        using var stream = new MemoryStream();
        RuntimeTypeModel.Default.Serialize(stream, payload);
        // ToArray copies the written bytes, so the result outlives the disposed stream.
        return stream.ToArray();
    }

    public object? Deserialize(Type type, ReadOnlySpan<byte> body) => RuntimeTypeModel.Default.Deserialize(type, body);
}

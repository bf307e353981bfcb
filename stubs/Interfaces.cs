// Stands in for the maker's MITERIO.Contracts library (interfaces), which no registry serves.
using MITERIO.Contracts.Enumerations;

namespace MITERIO.Contracts.Interfaces;

/// <summary>Anything that crosses the wire as one payload.</summary>
public interface IPayload
{
}

/// <summary>A payload sent as a request, matched to its replies by its id.</summary>
public interface IRequestPayload : IPayload
{
    Guid RequestId { get; set; }
}

/// <summary>A part that its host starts.</summary>
public interface IStartable
{
}

public interface IProviderIdentityProvider
{
    EProviderIdentity ProviderIdentity { get; }
}

/// <summary>Turns payloads into bytes of one wire format and back.</summary>
public interface ISerializer
{
    ESerializationFormat Encoding { get; }

    byte[] Serialize(IPayload payload);

    object? Deserialize(Type type, ReadOnlySpan<byte> body);
}

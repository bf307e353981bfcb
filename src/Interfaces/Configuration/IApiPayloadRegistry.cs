using System.Diagnostics.CodeAnalysis;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Configuration;

/// <summary>
/// Maps payload classes to the payload types they are framed with on the wire, and back.
/// </summary>
public interface IApiPayloadRegistry
{
    /// <summary>
    /// Keyed by the payload's runtime type.
    /// </summary>
    int GetPayloadType(IPayload payload);
    /// <summary>
    /// Returns false for an id that no registered type carries.
    /// </summary>
    bool TryGetSystemType(int payloadType, [NotNullWhen(true)] out Type? systemType);
}

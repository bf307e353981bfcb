using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Transports;
using MITERIO.Contracts.Enumerations;

namespace MITERIO.Api.Client.Contracts.Interfaces.Configuration;

/// <summary>
/// Cross-platform configuration interface for the MITERIO API service.
/// </summary>
public interface IApiConfiguration
{
    /// <summary>
    /// The API username.
    /// </summary>
    public string UserName { get; }

    /// <summary>
    /// The API password.
    /// </summary>
    public string Password { get; }

    /// <summary>
    /// The cipher to encrypt the connection with.
    /// </summary>
    public ESecureConnectCipher Cipher { get; }

    /// <summary>
    /// The server name or IP address.
    /// </summary>
    public string ServerAddress { get; }

    /// <summary>
    /// The server port.
    /// </summary>
    public int CommandPort { get; }

    /// <summary>
    /// The server data port to subscribe to streaming data on.
    /// </summary>
    public int DataPort { get; }

    /// <summary>
    /// Version of the API to request.
    /// </summary>
    public Version? ApiVersion => null;

    /// <summary>
    /// Which messaging transport to use for this API connection.
    /// Defaults to NetMQ for backward compatibility.
    /// </summary>
    public EApiTransport Transport => EApiTransport.NetMQ;

    /// <summary>
    /// The wire format to use for the user's stream subscriptions.
    /// The user default is now <see cref="MITERIO.Contracts.Enumerations.ESerializationFormat.MessagePack"/> so the API publisher ships
    /// the typed byte stream and no per-payload JSON conversion runs on either side. Setting this to
    /// <see cref="MITERIO.Contracts.Enumerations.ESerializationFormat.Json"/> keeps the legacy self-describing
    /// JSON body for diagnostics or host applications that have not migrated their models yet.
    /// </summary>
    public ESerializationFormat Encoding => ESerializationFormat.MessagePack;
}

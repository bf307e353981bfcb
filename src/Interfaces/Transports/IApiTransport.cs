using MITERIO.Api.Client.Contracts.Commands.Connecting;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

namespace MITERIO.Api.Client.Contracts.Interfaces.Transports;

// Abstraction for carrying API requests/responses and streaming notifications
// over different underlying message transports (NetMQ/NATS/Http).
public interface IApiTransport : IAsyncDisposable, ISecurityTokenProvider
{
    EApiTransport TransportKind { get; }

    bool IsConnected { get; }

    /// <summary>
    /// Reports the outcome as a bool. IsConnected gives the state later.
    /// </summary>
    Task<bool> ConnectAsync(ApiConnectCommand connect);

    Task DisconnectAsync();

    void Send(IApiCommand command);

    /// <summary>
    /// Unlike IApiCommandChannel.SendAsync, this takes no response timeout.
    /// </summary>
    Task SendAsync(IApiCommand command);
}

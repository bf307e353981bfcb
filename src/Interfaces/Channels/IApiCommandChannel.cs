using MITERIO.Api.Client.Contracts.Commands.Connecting;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

namespace MITERIO.Api.Client.Contracts.Interfaces.Channels;

/// <summary>
///     API command interface:
///     - Send and receive API commands.
///     - SecureConnect with user credentials and license.
/// </summary>
public interface IApiCommandChannel : ISecurityTokenProvider, IDisposable
{
    /// <summary>
    /// Reports whether the channel is open. Check it before Send or SendAsync.
    /// </summary>
    bool IsOpen { get; }
    Task OpenAsync(ApiConnectCommand command);
    Task CloseAsync();
    void Send(IApiCommand command);
    /// <summary>
    /// The timeout is optional. A null value gives no explicit limit for the response wait.
    /// </summary>
    Task SendAsync(IApiCommand command, TimeSpan? responseTimeout = null);
}

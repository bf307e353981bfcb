/*
 * Contract for a startable API connection that exposes its status, accepts
 * IApiConnectionStatusDependency registrations, and sends commands either without waiting or
 * awaiting a response.
 */
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

public interface IApiConnection : IStartable
{
    Task StartAsync(TimeSpan timeout);
    EApiConnectionStatus ConnectionStatus { get; }
    void RegisterConnectionStatusDependency(IApiConnectionStatusDependency connectionStatusDependency);
    void Send(IApiCommand command);
    /// <summary>
    /// When the caller omits the timeout, responseTimeout is TimeSpan.Zero.
    /// </summary>
    Task SendAndWaitForResponseAsync(IApiCommand command, TimeSpan responseTimeout = default);
}

/*
 * Callback contract that receives a changed EApiConnectionStatus and handles it asynchronously.
 */
using MITERIO.Api.Client.Contracts.Enumerations;

namespace MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

public interface IApiConnectionStatusDependency
{
    Task HandleApiConnectionStatusChangedAsync(EApiConnectionStatus connectionStatus);
}

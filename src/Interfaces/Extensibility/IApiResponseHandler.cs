/*
 * Links commands to their status responses: ProcessCommandStatus supplies an ApiCommandStatus for
 * a command, and WaitForCommandStatusAsync awaits one.
 */
using MITERIO.Api.Client.Contracts.Commands.Responses;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;

namespace MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

public interface IApiResponseHandler
{
    void ProcessCommandStatus(IApiCommand command, ApiCommandStatus response);

    Task<ApiCommandStatus> WaitForCommandStatusAsync(IApiCommand command);
}

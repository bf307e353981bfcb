/*
 * Consumes incoming payload messages and lets callers await completion of the query a given
 * command started.
 */
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using RF.Messaging.Contracts.Models.Messages;

namespace MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

public interface IApiDataProcessor
{
    void Process(PayloadMessage message);
    Task WaitForQueryCompletionAsync(IApiCommand command);
}

using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;

namespace MITERIO.Api.Client.Contracts.Extensions;

/// <summary>
/// Provides extension methods for working with API commands.
/// </summary>
public static class ApiCommandExtensions
{
    /// <summary>
    /// Determines whether the specified command is a query command.
    /// </summary>
    /// <param name="command">The API command to check.</param>
    /// <returns><c>true</c> if the command is a query command; otherwise, <c>false</c>.</returns>
    public static bool IsQuery(this IApiCommand command)
    {
        // Decided by Id alone. Implementing IApiQueryCommand plays no part here, and Setup counts
        // as a query.
        switch (command.Id)
        {
            case EApiCommand.Setup:
            case EApiCommand.MarketQuery:
            case EApiCommand.OrderQuery:
            case EApiCommand.StatusQuery:
            case EApiCommand.BalanceQuery:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Sets the request identifier for the specified command and returns the same instance.
    /// </summary>
    /// <typeparam name="TCommand">The type of the API command.</typeparam>
    /// <param name="command">The API command to update.</param>
    /// <param name="requestId">The request identifier to set.</param>
    /// <returns>The updated API command.</returns>
    public static TCommand UsingRequestId<TCommand>(this TCommand command, Guid requestId) where TCommand : IApiCommand
    {
        // Changes the command in place and returns it, so the call can be chained after
        // construction while keeping the concrete type.
        command.RequestId = requestId;
        return command;
    }
}

using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Commands;

/// <summary>
///     Interface for API commands.
/// </summary>
public interface IApiCommand : IRequestPayload
{
    /// <summary>
    ///     Gets the command identifier.
    /// </summary>
    EApiCommand Id { get; }

    /// <summary>
    ///     Gets or sets the command security token.
    ///     For <see cref="IApiCommand" /> it sets `SecurityToken` property automatically after session authorization
    ///     and sends it automatically in subsequent commands.
    /// </summary>
    string? SecurityToken { get; set; }

    /// <summary>
    ///     Gets or sets the command origin.
    /// </summary>
    string? Origin { get; set; }
}

/// <summary>
/// Commands sent for a named user. The trading commands carry UserName as wire field 3.
/// </summary>
public interface IApiUserCommand : IApiCommand, IRequestPayload
{
    string? UserName { get; set; }
}

/// <summary>
///     Interface for API commands that query data.
/// </summary>
public interface IApiQueryCommand : IApiCommand
{
}

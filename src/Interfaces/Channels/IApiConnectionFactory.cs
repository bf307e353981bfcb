/*
 * Creates an API connection asynchronously, optionally given a configuration override; null means
 * none was supplied.
 */
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

namespace MITERIO.Api.Client.Contracts.Interfaces.Channels;

public interface IApiConnectionFactory
{
    Task<IApiConnection> CreateAsync(IApiConfiguration? configurationOverride = null);
}

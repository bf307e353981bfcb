/*
 * Builds an IApiTransport from a configuration, a response handler for command statuses, a data
 * processor for incoming payloads and a connection dependency; TransportKind names the kind it
 * builds.
 */
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Api.Client.Contracts.Interfaces.Extensibility;
using RF.Messaging.Contracts.Interfaces.Extensibility;

namespace MITERIO.Api.Client.Contracts.Interfaces.Transports;

public interface IApiTransportFactory
{
    EApiTransport TransportKind { get; }

    IApiTransport Create(
        IApiConfiguration configuration,
        IApiResponseHandler responseHandler,
        IApiDataProcessor dataProcessor,
        IConnectionDependency connectionDependency);
}

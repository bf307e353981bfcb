/*
 * Identifies the underlying message transport: NetMQ, NATS or HTTP.
 */
namespace MITERIO.Api.Client.Contracts.Interfaces.Transports;

public enum EApiTransport
{
    NetMQ = 0,
    NATS = 1,
    Http = 2
}

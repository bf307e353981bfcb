/*
 * Payload delivered on a topic, with the topic string settable.
 */
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Notifications;

public interface IApiDataPayload : IPayload
{
    string Topic { get; set; }
}

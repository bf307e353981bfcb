using ProtoBuf;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Notifications.Base;

/// <summary>
/// Base class for API notification payloads, which includes the NATS transport topic used to route the payload to the correct MITERIO API client subscribers.
/// Many payloads sent across the MITERIO API are data streams, and they can be subscribed to generically by clients, so they don't require a unique topic, though they should have one if available.
/// Sometimes, the payload are not streaming data, and so the type of the payload is the topic. i.e. complete, aggregate, or similar updates often have this behavior.
/// Either way, the Topic property allows the message bus to route the payload to the correct subscribers without needing to inspect the payload contents, which improves performance and scalability.
/// </summary>
public abstract class ApiNotificationBase : IPayload
{
    /// <summary>
    /// The NATS/Zmq/Web topic field text describing where this data payload should be routed.
    /// </summary>
    [ProtoIgnore]
    public string Topic { get; set; } = null!;

    /// <summary>
    /// Leaves Topic null; each derived type shown either passes a topic or assigns one itself.
    /// </summary>
    protected ApiNotificationBase()
    {
    }

    /// <summary>
    /// Topic is ProtoIgnore, so it never forms part of the protobuf body.
    /// </summary>
    protected ApiNotificationBase(string topic)
    {
        Topic = topic;
    }
}

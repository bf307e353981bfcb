// Stands in for the maker's RF.Messaging.Contracts library, which no registry serves.
// These types are only named in the signatures of the interfaces that a client implementation fills.
namespace RF.Messaging.Contracts.Interfaces.Configuration
{
    public interface IChannelSettings
    {
    }
}

namespace RF.Messaging.Contracts.Models.Messages
{
    public class PayloadMessage
    {
    }
}

namespace RF.Messaging.Contracts.Interfaces.Extensibility
{
    public interface IConnectionDependency
    {
    }
}

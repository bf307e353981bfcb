/*
 * Data payload tagged with the user name it belongs to.
 */
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Notifications;

public interface IUserApiPayload : IApiDataPayload
{
    string UserName { get; set; }
}

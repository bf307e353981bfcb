/*
 * Data payload that can carry a request id; the id is nullable.
 */
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Notifications;

public interface IApiQueryablePayload : IApiDataPayload
{
    Guid? RequestId { get; set; }
}

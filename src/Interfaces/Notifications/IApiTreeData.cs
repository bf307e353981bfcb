/*
 * Queryable payload keyed by a TreeKey, with a sequence number and an active flag.
 */
using MITERIO.Contracts.Models.Keys;

namespace MITERIO.Api.Client.Contracts.Interfaces.Notifications;

public interface IApiTreeData : IApiQueryablePayload
{
    TreeKey Key { get; }
    long SequenceNumber { get; }
    bool IsActive { get; }
}

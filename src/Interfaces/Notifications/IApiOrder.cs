/*
 * Read-only order view that is both user-tagged and queryable: ids, creation and update times,
 * requested stake and odds, processing, failure and settlement states, and profit or loss.
 */
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Interfaces.Notifications;

public interface IApiOrder : IUserApiPayload, IApiQueryablePayload
{
    Guid Id { get; }
    Guid ClientId { get; }
    DateTime Created { get; }
    DateTime LastUpdated { get; }
    Amount RequestedStake { get; }
    PlayerOdds RequestedOdds { get; }
    EOrderProcessingStatus ProcessingStatus { get; }
    EOrderFailureReason FailureReason { get; }
    EOrderSettlementStatus SettlementStatus { get; }
    Amount ProfitLoss { get; }
}

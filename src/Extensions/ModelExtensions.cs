using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Notifications.Domain;
using MITERIO.Api.Client.Contracts.Notifications.Trading;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;

namespace MITERIO.Api.Client.Contracts.Extensions;

/// <summary>
/// Provides extension methods for API domain models and related payloads.
/// </summary>
public static class ModelExtensions
{
    /// <summary>
    /// Determines whether the specified event is live.
    /// </summary>
    /// <param name="model">The event model to check.</param>
    /// <returns><c>true</c> if the event is live; otherwise, <c>false</c>.</returns>
    public static bool IsLive(this ApiEventModel model)
    {
        // Delegates to the phase check so an event and its phase never disagree about being live.
        return model.Phase.IsLive();
    }

    /// <summary>
    /// Determines whether the specified event phase represents a live event.
    /// </summary>
    /// <param name="eventPhase">The event phase to check.</param>
    /// <returns><c>true</c> if the event phase is live; otherwise, <c>false</c>.</returns>
    public static bool IsLive(this EEventPhase eventPhase)
    {
        // Only these three phases count as live; every other phase, including any added to the
        // enum later, falls through to false.
        switch (eventPhase)
        {
            case EEventPhase.Warmup:
            case EEventPhase.Match:
            case EEventPhase.Ending:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Determines whether the specified order status represents an in-progress order.
    /// </summary>
    /// <param name="status">The order processing status to check.</param>
    /// <returns><c>true</c> if the order is still processing; otherwise, <c>false</c>.</returns>
    public static bool IsProcessing(this EOrderProcessingStatus status)
    {
        // Relies on enum ordering: every status declared with a lower value than Completed counts
        // as in progress, so a new status must be placed on the correct side of Completed.
        return status < EOrderProcessingStatus.Completed;
    }

    /// <summary>
    /// Determines whether the specified failure reason indicates an order failure.
    /// </summary>
    /// <param name="failureReason">The failure reason to check.</param>
    /// <returns><c>true</c> if a failure occurred; otherwise, <c>false</c>.</returns>
    public static bool HasFailed(this EOrderFailureReason failureReason)
    {
        return failureReason != EOrderFailureReason.None;
    }

    /// <summary>
    /// Determines whether the specified order has been confirmed.
    /// </summary>
    /// <param name="order">The order to check.</param>
    /// <returns><c>true</c> if the order has a confirmed stake; otherwise, <c>false</c>.</returns>
    public static bool IsConfirmed(this ApiOrder order)
    {
        return order.ConfirmedStake > 0;
    }

    /// <summary>
    /// Determines whether the specified order has already been resolved.
    /// </summary>
    /// <param name="order">The order to check.</param>
    /// <returns><c>true</c> if the order has been settled; otherwise, <c>false</c>.</returns>
    public static bool IsResolved(this ApiOrder order)
    {
        // Ordering-based like IsProcessing: Settled and every status declared after it count as
        // resolved.
        return order.SettlementStatus >= EOrderSettlementStatus.Settled;
    }

    /// <summary>
    /// Determines whether the specified price contains usable volume at the supplied time.
    /// </summary>
    /// <param name="price">The price model to check.</param>
    /// <param name="utcNow">The current UTC time used for expiry comparison.</param>
    /// <returns><c>true</c> if the price has active volume; otherwise, <c>false</c>.</returns>
    public static bool HasVolume(this ApiPriceModel price, DateTime utcNow)
    {
        // Without positive volume the expiry time is irrelevant and is not checked.
        if (price.MaxVolume > 0)
        {
            if (price.VolumeExpiryTime.HasValue)
            {
                // Must be strictly later than utcNow; volume expiring exactly now is treated as
                // gone.
                return price.VolumeExpiryTime > utcNow;
            }

            // No expiry time means the volume does not lapse.
            return true;
        }

        return false;
    }

    /// <summary>
    /// Determines whether the specified price is close to having its quoted volume expire.
    /// </summary>
    /// <param name="price">The price model to check.</param>
    /// <param name="utcNow">The current UTC time used for expiry comparison.</param>
    /// <returns><c>true</c> if the quoted volume is about to expire; otherwise, <c>false</c>.</returns>
    public static bool IsVolumeExpiring(this ApiPriceModel price, DateTime utcNow)
    {
        if (price.VolumeExpiryTime.HasValue)
        {
            // Also true once the expiry has passed, since the difference is then negative.
            // Example: expiry 12:00:05 and utcNow 12:00:00 leave 5 seconds, under 10, so true;
            // with 30 seconds left it is false.
            return price.VolumeExpiryTime.GetValueOrDefault().Subtract(utcNow) < TimeSpan.FromSeconds(10);
        }

        return false;
    }

    /// <summary>
    /// Determines whether the client can request refreshed volume for the specified price.
    /// </summary>
    /// <param name="price">The price model to check.</param>
    /// <param name="utcNow">The current UTC time used for expiry comparison.</param>
    /// <returns><c>true</c> if a new volume request should be attempted; otherwise, <c>false</c>.</returns>
    /// <remarks>
    /// A processing provider never has volume to fetch, so no request is offered for it.
    /// </remarks>
    public static bool CanAskForNewVolume(this ApiPriceModel price, DateTime utcNow)
    {
        // Ask again when there is no live volume or it has under ten seconds left, but never for
        // the Internal_Processing provider.
        return price.Key.PriceProvider != EProviderIdentity.Internal_Processing
            && (price.HasVolume(utcNow) == false || price.IsVolumeExpiring(utcNow));
    }

    /// <summary>
    /// Determines whether the specified price book represents active, displayable volume.
    /// </summary>
    /// <param name="book">The price book to check.</param>
    /// <param name="utcNow">The current UTC time used for expiry comparison.</param>
    /// <returns><c>true</c> if the book has active volume; otherwise, <c>false</c>.</returns>
    public static bool HasVolume(this ApiPriceBookModel book, DateTime utcNow)
    {
        if (book.IsActive)
        {
            // Only the first back level decides; a null or empty list means no volume.
            if (book.AvailableToBack is { Count: > 0 } availableToBack && availableToBack[0].MaxVolume > 0)
            {
                // Same expiry rule as the price check: strictly after utcNow, and no expiry means
                // it never lapses.
                if (book.VolumeExpiryTime.HasValue)
                {
                    return book.VolumeExpiryTime > utcNow;
                }

                return true;
            }
        }

        return false;
    }
}

using MITERIO.Api.Client.Contracts.Commands.Trading;
using MITERIO.Api.Client.Contracts.Commands.Trading.Selections;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Extensions;

/// <summary>
/// Provides extension methods for configuring API place-order commands and prices.
/// </summary>
public static class PlaceOrderCommandExtensions
{
    /// <summary>
    /// Sets the minimum accepted price for the specified selection.
    /// </summary>
    /// <param name="selection">The selection to update.</param>
    /// <param name="minimumPrice">The minimum accepted odds for the selection.</param>
    /// <returns>The updated selection.</returns>
    public static ApiOrderSelection WithMinimumPrice(this ApiOrderSelection selection, PlayerOdds minimumPrice)
    {
        // Mutates the selection in place and returns the same instance so calls can be chained.
        selection.MinimumOdds = minimumPrice;
        return selection;
    }

    /// <summary>
    /// Sets the minimum accepted price for the order selection.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="minimumPrice">The minimum accepted odds for the order.</param>
    /// <returns>The updated place-order command.</returns>
    public static ApiPlaceOrderCommand WithMinimumPrice(this ApiPlaceOrderCommand command, PlayerOdds minimumPrice)
    {
        // Writes through to the command's existing Selection rather than replacing it.
        command.Selection.MinimumOdds = minimumPrice;
        return command;
    }

    /// <summary>
    /// Sets the minimum accepted price for the order selection using a decimal value.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="minimumPrice">The minimum accepted odds for the order.</param>
    /// <returns>The updated place-order command.</returns>
    public static ApiPlaceOrderCommand WithMinimumPrice(this ApiPlaceOrderCommand command, decimal minimumPrice)
    {
        return command.WithMinimumPrice((PlayerOdds)minimumPrice);
    }

    /// <summary>
    /// Sets the minimum accepted price for the order selection using a double value.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="minimumPrice">The minimum accepted odds for the order.</param>
    /// <returns>The updated place-order command.</returns>
    public static ApiPlaceOrderCommand WithMinimumPrice(this ApiPlaceOrderCommand command, double minimumPrice)
    {
        // The double-to-decimal cast throws OverflowException for NaN, infinity or values beyond
        // decimal's range, before any odds conversion runs.
        return command.WithMinimumPrice((PlayerOdds)(decimal)minimumPrice);
    }

    /// <summary>
    /// Applies the score used to evaluate current-score markets on the selection.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="homeScore">The home score.</param>
    /// <param name="awayScore">The away score.</param>
    /// <returns>The updated place-order command.</returns>
    public static ApiPlaceOrderCommand ForCurrentScore(this ApiPlaceOrderCommand command, int homeScore, int awayScore)
    {
        // Both scores are stored as given; no range check is made here.
        command.Selection.HomeScore = homeScore;
        command.Selection.AwayScore = awayScore;
        return command;
    }

    /// <summary>
    /// Restricts the command to the specified providers.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="providers">The allowed provider identities.</param>
    /// <returns>The updated place-order command.</returns>
    /// <exception cref="ArgumentException">Thrown when no providers are supplied.</exception>
    public static ApiPlaceOrderCommand OnlyAt(this ApiPlaceOrderCommand command, params EProviderIdentity[] providers)
    {
        // Each provider is paired with EPriceKind.None. A null array fails inside Select with
        // ArgumentNullException rather than the ArgumentException raised below.
        return command.OnlyAt(providers.Select(x => new ApiProviderSelection(x, EPriceKind.None)));
    }

    /// <summary>
    /// Restricts the command to specific providers and price kinds.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="providers">The allowed provider and price kind tuples.</param>
    /// <returns>The updated place-order command.</returns>
    /// <exception cref="ArgumentException">Thrown when no providers are supplied.</exception>
    public static ApiPlaceOrderCommand OnlyAt(this ApiPlaceOrderCommand command, params (EProviderIdentity, EPriceKind)[] providers)
    {
        // Item1 is the provider and Item2 its price kind.
        return command.OnlyAt(providers.Select(x => new ApiProviderSelection(x.Item1, x.Item2)));
    }

    /// <summary>
    /// Restricts the command to the specified API provider selections.
    /// </summary>
    /// <param name="command">The place-order command to update.</param>
    /// <param name="providers">The allowed provider selections.</param>
    /// <returns>The updated place-order command.</returns>
    /// <exception cref="ArgumentException">Thrown when no providers are supplied.</exception>
    public static ApiPlaceOrderCommand OnlyAt(this ApiPlaceOrderCommand command, IEnumerable<ApiProviderSelection> providers)
    {
        // Checked before assignment, so a rejected call leaves the command's Providers as they
        // were.
        if (providers.IsNullOrEmpty())
        {
            throw new ArgumentException("No providers specified in call to OnlyAt for ApiPlaceOrderCommand.", nameof(providers));
        }

        // ToList runs a lazy Select from the overloads above exactly once and snapshots it, so
        // later changes to the caller's sequence don't reach the command. Duplicates are kept, and
        // any earlier provider list is replaced, not merged.
        command.Providers = providers.ToList();
        return command;
    }
}

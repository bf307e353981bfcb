/*
 * Shared builders for the tests: tree keys priced by Exchange unless told otherwise, and one event
 * whose teams, league and live fields the notification tests assert on.
 */
using MITERIO.Api.Client.Contracts.Notifications.Domain;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;

namespace MITERIO.Api.Client.Contracts.Tests;

internal static class Fixtures
{
    /// <summary>
    /// Only the selection name and provider are filled, which is all the tests read from a key.
    /// </summary>
    public static TreeKey Key(string selectionName, EProviderIdentity provider = EProviderIdentity.Exchange) =>
        new() { SelectionName = selectionName, PriceProvider = provider };

    /// <summary>
    /// The kick-off time is a fixed UTC instant so that ToString output stays the same on every
    /// run. The values 55, 0 and 1 show up in the expected description as "55'" and "Cards 0-1".
    /// </summary>
    public static ApiEventModel Event(EEventType eventType = EEventType.None, EEventPhase phase = EEventPhase.Match,
                                      List<ApiMarketGroupModel>? marketGroups = null) =>
        new("events", Guid.NewGuid(), 7, Key("Event"), new ApiRegionModel(1, "England", "ENG"),
            new ApiLeagueModel { Id = 2, Name = "Premier League" }, new ApiTeamModel { Id = 3, Name = "Reds" },
            new ApiTeamModel { Id = 4, Name = "Blues" }, new DateTime(2026, 12, 10, 20, 0, 0, DateTimeKind.Utc), false,
            eventType, null, "Cup", true, phase, EClockPeriod.None, 55, 0, 1, marketGroups);
}

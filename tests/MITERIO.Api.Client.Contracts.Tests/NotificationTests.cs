/*
 * Tests for the notification models the client receives: the event tree with its markets,
 * selections, prices and books, entity changes and merges, status reports, order and bet updates,
 * and account activity. Round-trip tests copy a model with protobuf-net's DeepClone and check that
 * nested lists and scaled money and odds survive. The other tests pin derived rules: display
 * order, volume presence and expiry, whether a price has a value, order state helpers, and the
 * exact ToString text. Those texts are compared literally, so any change to a model's format must
 * be reflected here. Volume and expiry checks all take the fixed instant Now, so none of them
 * depends on the clock.
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Api.Client.Contracts.Notifications.Account;
using MITERIO.Api.Client.Contracts.Notifications.Domain;
using MITERIO.Api.Client.Contracts.Notifications.Health;
using MITERIO.Api.Client.Contracts.Notifications.Trading;
using MITERIO.Api.Client.Contracts.Notifications.TradingActivity;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Tests;

public class NotificationTests
{
    /// <summary>
    /// A fixed UTC instant passed to every time-based check, so the expiry tests do not depend on
    /// the clock.
    /// </summary>
    private static readonly DateTime Now = new(2026, 12, 10, 12, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// 100_000 scaled units divided by DefaultScale is 10, the "10" seen in many expected strings.
    /// </summary>
    private static readonly Amount Ten = Amount.CreateFromScaledValue(100_000);

    /// <summary>
    /// maxVolume is converted to scaled units, for example 10m * 10_000 = 100_000. The long cast
    /// drops any fraction of a scaled unit. A null expiry means the volume has no expiry time.
    /// </summary>
    private static ApiPriceModel Price(decimal maxVolume, DateTime? volumeExpiryTime, EProviderIdentity provider = EProviderIdentity.Exchange, decimal odds = 2m) =>
        new("prices", null, 1, Fixtures.Key("Home", provider), true, false, new PlayerOdds(odds), default,
            Amount.CreateFromScaledValue((long)(maxVolume * ScalingConstants.DefaultScale)), volumeExpiryTime, null);

    /// <summary>
    /// Builds an active or inactive book from back and lay levels. The lay side defaults to null,
    /// so the tests can check how a missing side is handled.
    /// </summary>
    private static ApiPriceBookModel Book(bool isActive, List<ApiPriceLevel>? back, List<ApiPriceLevel>? lay = null, DateTime? volumeExpiryTime = null) =>
        new("books", null, 1, Fixtures.Key("Home"), isActive, back, lay, volumeExpiryTime, true);

    [Fact]
    public void EventKeepsItsMarketTreeThroughARoundTrip()
    {
        // The book is set through the PriceBooks initializer rather than the constructor, so the
        // round trip also checks that this property is serialized.
        var selection = new ApiSelectionModel("selections", null, 4, Fixtures.Key("Home"), 0, true, [Price(10m, null)])
        {
            PriceBooks = [Book(true, [new ApiPriceLevel(new PlayerOdds(2.1m), default, Ten)], volumeExpiryTime: Now)]
        };
        var market = new ApiMarketModel("markets", null, 3, Fixtures.Key("1X2"), true, [selection]);
        var group = new ApiMarketGroupModel("groups", null, 2, Fixtures.Key("Full time"), true, 1, 0, 1, 0, [market]);

        // The whole tree, from event to group to market to selection to price and book, is copied
        // at once. The null-forgiving Single calls below fail if any nested list comes back empty
        // or null.
        var copy = Serializer.DeepClone(Fixtures.Event(EEventType.Outright, marketGroups: [group]));

        Assert.Equal(("Reds", "Blues", "Premier League"), (copy.HomeTeam.Name, copy.AwayTeam.Name, copy.League.Name));
        Assert.Equal((EEventType.Outright, "Cup"), (copy.EventType, copy.TournamentName));
        var copiedGroup = Assert.Single(copy.MarketGroups!);
        Assert.Equal((1, 0), (copiedGroup.HomeScore, copiedGroup.AwayScore));
        var copiedSelection = Assert.Single(Assert.Single(copiedGroup.Markets!).Selections!);
        Assert.Equal("Home", copiedSelection.Key.SelectionName);
        Assert.Equal(10m, Assert.Single(copiedSelection.Prices!).MaxVolume);
        var copiedBook = Assert.Single(copiedSelection.PriceBooks!);
        Assert.Equal(2.1m, Assert.Single(copiedBook.AvailableToBack!).Odds);
        // The book's expiry time must come back as the same UTC instant, and the parlay flag set
        // by Book must come back true.
        Assert.Equal((Now, true), (copiedBook.VolumeExpiryTime, copiedBook.IsValidForParlay));
    }

    [Fact]
    public void EventDescribesALiveEventAndAnOutrightApart()
    {
        // A live event in the Match phase ends with its phase, clock and card counts. An outright
        // is tagged "(Outright)". With phase None the card part is left out.
        Assert.EndsWith("[Open => Match, None 55', Cards 0-1]", Fixtures.Event().ToString());
        Assert.Contains("(Outright)", Fixtures.Event(EEventType.Outright).ToString());
        Assert.DoesNotContain("Cards", Fixtures.Event(phase: EEventPhase.None).ToString());
    }

    [Fact]
    public void SelectionsDisplayHomeOverOddFirstAndAwayUnderEvenSecond()
    {
        // The display order depends only on the selection name: Home, Over and Odd come first,
        // Away, Under and Even second, and Draw third.
        int Order(string name) => new ApiSelectionModel(null, null, 0, Fixtures.Key(name), 0, true).DisplayOrder;

        Assert.Equal([1, 1, 1, 2, 2, 2, 3], new[] { "Home", "Over", "Odd", "Away", "Under", "Even", "Draw" }.Select(Order));
    }

    [Fact]
    public void PriceHasVolumeUntilItExpires()
    {
        // Volume counts when the max volume is above zero and its expiry is null or still ahead of
        // Now. An expiry one second in the past or a zero volume gives no volume.
        Assert.True(Price(10m, null).HasVolume(Now));
        Assert.True(Price(10m, Now.AddMinutes(1)).HasVolume(Now));
        Assert.False(Price(10m, Now.AddSeconds(-1)).HasVolume(Now));
        Assert.False(Price(0m, null).HasVolume(Now));

        // Expiring means an expiry that is set and close: five seconds ahead counts and a minute
        // ahead does not, so the threshold lies between those two. A null expiry never counts as
        // expiring.
        Assert.True(Price(10m, Now.AddSeconds(5)).IsVolumeExpiring(Now));
        Assert.False(Price(10m, Now.AddMinutes(1)).IsVolumeExpiring(Now));
        Assert.False(Price(10m, null).IsVolumeExpiring(Now));
    }

    [Fact]
    public void NewVolumeIsAskedForWhenMissingOrExpiringButNeverForTheProcessingProvider()
    {
        // New volume may be asked for when there is none or when it is about to expire, but not
        // while fresh volume remains. The Internal_Processing provider is refused even with zero
        // volume.
        Assert.True(Price(0m, null).CanAskForNewVolume(Now));
        Assert.True(Price(10m, Now.AddSeconds(5)).CanAskForNewVolume(Now));
        Assert.False(Price(10m, Now.AddMinutes(1)).CanAskForNewVolume(Now));
        Assert.False(Price(0m, null, EProviderIdentity.Internal_Processing).CanAskForNewVolume(Now));
    }

    [Fact]
    public void PriceBookHasVolumeWhenActiveWithBackVolumeThatHasNotExpired()
    {
        List<ApiPriceLevel> back = [new(new PlayerOdds(2m), default, Ten)];

        // A book has volume only if it is active, its back side has a level with a non-zero
        // amount, and its expiry is null or ahead of Now. A level whose amount is the default of
        // zero does not count.
        Assert.True(Book(true, back).HasVolume(Now));
        Assert.True(Book(true, back, volumeExpiryTime: Now.AddMinutes(1)).HasVolume(Now));
        Assert.False(Book(true, back, volumeExpiryTime: Now.AddSeconds(-1)).HasVolume(Now));
        Assert.False(Book(false, back).HasVolume(Now));
        Assert.False(Book(true, [new(new PlayerOdds(2m), default, default)]).HasVolume(Now));
    }

    [Fact]
    public void PricesHaveAValueWhenActiveAndPriced()
    {
        // A price has a value when its odds are non-zero, even with zero volume. A book has a
        // value if either side has a level, so a lay-only book counts. Empty sides or an inactive
        // book do not.
        Assert.True(Price(0m, null).HasValue());
        Assert.False(Price(0m, null, odds: 0m).HasValue());
        Assert.True(Book(true, null, [new(new PlayerOdds(2m), default, Ten)]).HasValue());
        Assert.False(Book(true, [], []).HasValue());
        Assert.False(Book(false, [new(new PlayerOdds(2m), default, Ten)]).HasValue());
    }

    [Fact]
    public void ChangesDescribeThemselvesWithAndWithoutTheChangedEntity()
    {
        // A removal names only the entity and its id. Added and updated changes append "=>" and
        // the entity. Leagues are marked "(w)" for women's and teams "(R)" for reserve teams.
        Assert.Equal("Region 5 Removed", new ApiRegionChangeModel { Id = 5, Change = EEntityChange.Removed }.ToString());
        Assert.Equal("Region 1 Updated => England (ENG)",
                     new ApiRegionChangeModel { Id = 1, Change = EEntityChange.Updated, Region = new ApiRegionModel(1, "England", "ENG") }.ToString());
        Assert.Equal("League 6 Removed", new ApiLeagueChangeModel { Id = 6, Change = EEntityChange.Removed }.ToString());
        Assert.Equal("League 2 Added => Women's Cup None (w)",
                     new ApiLeagueChangeModel { Id = 2, Change = EEntityChange.Added, League = new ApiLeagueModel { Id = 2, Name = "Women's Cup", IsWomen = true } }.ToString());
        Assert.Equal("Team 7 Removed", new ApiTeamChangeModel { Id = 7, Change = EEntityChange.Removed }.ToString());
        Assert.Equal("Team 3 Updated => Reds None (R)",
                     new ApiTeamChangeModel { Id = 3, Change = EEntityChange.Updated, Team = new ApiTeamModel { Id = 3, Name = "Reds", IsReserveTeam = true } }.ToString());
    }

    [Fact]
    public void EntityMergeKeepsItsFieldsThroughARoundTrip()
    {
        // Both ids are longs, which is why the expected tuple uses 3L and 9L.
        var copy = Serializer.DeepClone(new ApiEntityMergeModel { EntityType = EEntityMerge.Team, MasterId = 3, ObsoleteId = 9, Sport = ESport.Soccer });

        Assert.Equal((EEntityMerge.Team, 3L, 9L, ESport.Soccer), (copy.EntityType, copy.MasterId, copy.ObsoleteId, copy.Sport));
        Assert.Equal("Team entity 9 was merged into 3", copy.ToString());
    }

    [Fact]
    public void SetupStatusSentWithEmptyArraysComesBackWithEmptyArrays()
    {
        // protobuf-net writes nothing for empty arrays, so the copy must supply empty arrays
        // rather than null for the sports and providers.
        var copy = Serializer.DeepClone(new ApiSetupStatusModel(true, [], [], "EUR"));

        Assert.Empty(copy.EnabledSports);
        Assert.Empty(copy.EnabledProviders);
        Assert.Equal((true, "EUR"), (copy.SetupCompleted, copy.AccountCurrencyCode));
    }

    [Fact]
    public void QueryStatusCountsItsEntitiesAndSaysWhetherItIsDone()
    {
        // TotalCount adds roots and nested entities, here 3 + 4 = 7. The description reports that
        // total together with the root count. A query built with success false ends in "FAILED".
        var done = new ApiQueryStatusModel(Guid.NewGuid(), rootCount: 3, nestedCount: 4);

        Assert.Equal(7, done.TotalCount);
        Assert.EndsWith("DONE [7 entities delivered across 3 roots]", done.ToString());
        Assert.EndsWith("FAILED", new ApiQueryStatusModel(Guid.NewGuid(), success: false).ToString());
    }

    [Fact]
    public void ProviderAndServerStatusKeepTheirStatusThroughARoundTrip()
    {
        var provider = Serializer.DeepClone(new ApiProviderStatusModel(EProviderIdentity.Bookmaker, EApiProviderStatus.Online, "back"));
        Assert.Equal((EProviderIdentity.Bookmaker, EApiProviderStatus.Online, "back"), (provider.ProviderIdentity, provider.Status, provider.Reason));

        var requestId = Guid.NewGuid();
        var server = Serializer.DeepClone(new ApiServerStatusModel(requestId, EServerStatus.Offline, "maintenance"));
        Assert.Equal((requestId, EServerStatus.Offline, "maintenance"), (server.RequestId, server.Status, server.Message));
    }

    [Fact]
    public void OrderDescribesItselfWhileProcessingWhenFailedAndWhenConfirmed()
    {
        var id = Guid.NewGuid();
        // Only the processing status and confirmed stake vary, so the three expected strings show
        // how the description depends on them.
        ApiOrder Order(EOrderProcessingStatus status, Amount confirmedStake) => new(id)
        {
            UserName = "alice", SelectionKey = Fixtures.Key("Home"), RequestedStake = Ten, RequestedOdds = new PlayerOdds(2m),
            ProcessingStatus = status, ConfirmedStake = confirmedStake, AverageConfirmedOdds = new PlayerOdds(1.9m),
            SettlementStatus = EOrderSettlementStatus.Settled
        };

        // While the status is None the order shows the requested stake and odds of 10 @ 2. Once
        // Completed it shows the settlement status with the confirmed 10 at the average 1.9.
        // Processed with a zero confirmed stake ends in ": None".
        Assert.Equal($"Order ({id.ShortId()}) => None: 10 @ 2 [Home/Exchange]", Order(EOrderProcessingStatus.None, Ten).ToString());
        Assert.EndsWith("=> Processed: None", Order(EOrderProcessingStatus.Processed, default).ToString());
        Assert.EndsWith("=> Completed: Settled 10 @ 1.9 [Home/Exchange]", Order(EOrderProcessingStatus.Completed, Ten).ToString());
    }

    [Fact]
    public void OrderStateRules()
    {
        // None and Processed count as still processing and Completed does not. A failure reason of
        // None is not a failure, while the nonzero reason 1 is.
        Assert.True(EOrderProcessingStatus.None.IsProcessing());
        Assert.True(EOrderProcessingStatus.Processed.IsProcessing());
        Assert.False(EOrderProcessingStatus.Completed.IsProcessing());

        Assert.False(EOrderFailureReason.None.HasFailed());
        Assert.True(((EOrderFailureReason)1).HasFailed());

        // An order with only its id, user and key is neither confirmed nor resolved.
        var order = new ApiOrder(Guid.NewGuid()) { UserName = "alice", SelectionKey = Fixtures.Key("Home") };
        Assert.False(order.IsConfirmed());
        Assert.False(order.IsResolved());
        // A completed, settled order with a confirmed stake of 10 counts as both confirmed and
        // resolved.
        var settled = new ApiOrder(null, Guid.NewGuid(), "alice", Now, Now, EExpireType.None, null, Ten, new PlayerOdds(2m), Fixtures.Key("Home"), 2, Now, 90,
            EEventPhase.Match, EClockPeriod.None, 1, 0, EOrderProcessingStatus.Completed, EOrderFailureReason.None, Ten, new PlayerOdds(1.9m), default,
            EOrderSettlementStatus.Settled, Ten, 1, 0, []);
        Assert.True(settled.IsConfirmed());
        Assert.True(settled.IsResolved());
    }

    [Fact]
    public void OrderAndBetUpdatesKeepTheirIdsAndAmountsThroughARoundTrip()
    {
        var orderId = Guid.NewGuid();
        var clientOrderId = Guid.NewGuid();
        var betId = Guid.NewGuid();
        var odds = new PlayerOdds(2.5m);
        // -100_000 scaled units is -10, so negative amounts must keep their sign through the round
        // trip.
        var loss = Amount.CreateFromScaledValue(-100_000);

        var accepted = Serializer.DeepClone(new ApiOrderAccepted(orderId, "alice", clientOrderId, Now, EExpireType.None, null, EOrderSide.None,
            EOrderType.None, Ten, odds, ESport.Soccer, 2, Fixtures.Key("Home"), Now, EEventPhase.Match, EClockPeriod.None, 10, 1, 0,
            EOrderProcessingStatus.Processed));
        Assert.Equal((orderId, clientOrderId, 10m, 2.5m, "Home"),
                     (accepted.OrderId, accepted.ClientOrderId, (decimal)accepted.RequestedStake, (decimal)accepted.RequestedOdds, accepted.SelectionKey.SelectionName));

        var rejected = Serializer.DeepClone(new ApiOrderRejected(orderId, "alice", clientOrderId, EOrderProcessingStatus.Completed, EOrderFailureReason.None));
        Assert.Equal((orderId, clientOrderId, EOrderProcessingStatus.Completed), (rejected.OrderId, rejected.ClientOrderId, rejected.Status));

        // The waiting stake of 50_000 scaled units is 5, shown beside the confirmed stake of 10 to
        // check that the four amounts are not mixed up on the wire.
        var processing = Serializer.DeepClone(new ApiOrderProcessingUpdate(orderId, "alice", EOrderProcessingStatus.Processed, EOrderFailureReason.None,
            Ten, odds, Amount.CreateFromScaledValue(50_000), new PlayerOdds(2m)));
        Assert.Equal((orderId, 10m, 2.5m, 5m, 2m),
                     (processing.OrderId, (decimal)processing.ConfirmedStake, (decimal)processing.AverageConfirmedOdds, (decimal)processing.WaitingStake, (decimal)processing.AverageWaitingOdds));

        var settlement = Serializer.DeepClone(new ApiOrderSettlementUpdate(orderId, "alice", EOrderSettlementStatus.Settled, loss, 1, 2));
        Assert.Equal((orderId, EOrderSettlementStatus.Settled, -10m, 1, 2),
                     (settlement.OrderId, settlement.Status, (decimal)settlement.ProfitLoss, settlement.HomeFinalScore, settlement.AwayFinalScore));

        var created = Serializer.DeepClone(new ApiBetCreated(orderId, "alice", betId, EProviderIdentity.Bookmaker, Ten, odds));
        Assert.Equal((orderId, betId, EProviderIdentity.Bookmaker, 10m, 2.5m),
                     (created.OrderId, created.BetId, created.Provider, (decimal)created.Stake, (decimal)created.Odds));

        var placement = Serializer.DeepClone(new ApiBetPlacementUpdate(orderId, "alice", betId, Now, EBetPlacementStatus.Matched, EBetRejectReason.None, Ten, odds));
        // Confirmed is nullable, and the copy must still hold the same instant after the round
        // trip.
        Assert.Equal((orderId, betId, Now, 10m, 2.5m),
                     (placement.OrderId, placement.BetId, placement.Confirmed!.Value, (decimal)placement.Stake, (decimal)placement.ConfirmedOdds));

        var betSettlement = Serializer.DeepClone(new ApiBetSettlementUpdate(orderId, "alice", betId, Now, EBetResult.Void, EBetVoidReason.None, loss));
        Assert.Equal((orderId, betId, EBetResult.Void, -10m), (betSettlement.OrderId, betSettlement.BetId, betSettlement.Result, (decimal)betSettlement.ProfitLoss));
    }

    [Fact]
    public void BetUpdatesDescribeThemselvesByStatusAndResult()
    {
        ApiBetPlacementUpdate Placement(EBetPlacementStatus status) =>
            new(Guid.NewGuid(), "alice", Guid.NewGuid(), Now, status, EBetRejectReason.None, Ten, new PlayerOdds(2m));
        ApiBetSettlementUpdate Settlement(EBetResult result) =>
            new(Guid.NewGuid(), "alice", Guid.NewGuid(), Now, result, EBetVoidReason.None, Amount.CreateFromScaledValue(-50_000));

        // A matched placement ends with its stake and odds, here "(10 @ 2)". Otherwise the
        // parentheses hold "None". Void and None results put "(None)" or the profit in
        // parentheses, where -50_000 scaled units gives "(-5)". Undecided has no suffix.
        Assert.EndsWith("=> Matched (10 @ 2)", Placement(EBetPlacementStatus.Matched).ToString());
        Assert.EndsWith("=> None (None)", Placement(EBetPlacementStatus.None).ToString());

        Assert.EndsWith("=> Void (None)", Settlement(EBetResult.Void).ToString());
        Assert.EndsWith("=> Undecided", Settlement(EBetResult.Undecided).ToString());
        Assert.EndsWith("=> None (-5)", Settlement(EBetResult.None).ToString());
    }

    [Fact]
    public void ParlayOrderSentWithNoSelectionsComesBackWithAnEmptyList()
    {
        // The empty selection list must come back as an empty list, not null.
        var copy = Serializer.DeepClone(new ApiParlayOrder(Guid.NewGuid()) { UserName = "alice", Selections = [] });

        Assert.NotNull(copy.Selections);
        Assert.Empty(copy.Selections);
    }

    [Fact]
    public void ParlayVolumeCountsTheSelectionsWithAnError()
    {
        var anyError = (ESelectionError)1;
        // The expected text shows 10 and 50: Ten and 500_000 / 10_000 = 50. Only the second
        // selection has a nonzero error, so it reads "1/2".
        var volume = new ApiParlayVolume(Guid.NewGuid(), "alice", EBetRejectReason.None, new PlayerOdds(6m), Ten, Amount.CreateFromScaledValue(500_000),
            [new(Fixtures.Key("Home"), new PlayerOdds(2m), ESelectionError.None), new(Fixtures.Key("Over"), new PlayerOdds(3m), anyError)]);

        Assert.Equal("Parlay Volume => 10 - 50 [None] (1/2 selections has errors)", volume.ToString());
    }

    [Fact]
    public void TradingSummaryKeepsItsAmountsThroughARoundTrip()
    {
        // Each amount is set to a different value, so a swapped field would fail: scaled 1_000_000
        // is 100, 20_000 is 2, and 30_000 to 60_000 are 3 to 6, with the today profit/loss
        // negative.
        var summary = new ApiTradingSummary("alice")
        {
            Available = Ten, GivenCredit = Amount.CreateFromScaledValue(1_000_000), Outstanding = Amount.CreateFromScaledValue(20_000),
            TodayTurnover = Amount.CreateFromScaledValue(30_000), TodayProfitLoss = Amount.CreateFromScaledValue(-40_000),
            YesterdayTurnover = Amount.CreateFromScaledValue(50_000), YesterdayProfitLoss = Amount.CreateFromScaledValue(60_000)
        };

        var copy = Serializer.DeepClone(summary);

        Assert.Equal(("alice", 10m, 100m, 2m), (copy.UserName, (decimal)copy.Available, (decimal)copy.GivenCredit, (decimal)copy.Outstanding));
        Assert.Equal((3m, -4m, 5m, 6m), ((decimal)copy.TodayTurnover, (decimal)copy.TodayProfitLoss, (decimal)copy.YesterdayTurnover, (decimal)copy.YesterdayProfitLoss));
    }

    [Fact]
    public void TradingAndSettlementActivityKeepTheirBetSelectionAndAmounts()
    {
        // The selection holds a whole fixture event, so the copies below must carry the nested
        // event tree as well as the bet's own fields.
        var selection = new ApiBetSelection(Fixtures.Event(), Fixtures.Key("Home"), 1, 0);
        var betId = Guid.NewGuid();

        var trading = Serializer.DeepClone(new ApiTradingActivity
        {
            BetId = betId, AdvertisingId = "ad", Selection = selection, CurrencyCode = "EUR", Stake = Ten, Odds = new PlayerOdds(2m)
        });
        Assert.Equal((betId, "Reds", "Home", 1, 10m, 2m),
                     (trading.BetId, trading.Selection.Event.HomeTeam.Name, trading.Selection.Key.SelectionName, trading.Selection.HomeBetScore, (decimal)trading.Stake, (decimal)trading.Odds));

        var settlement = Serializer.DeepClone(new ApiSettlementActivity
        {
            BetId = betId, AdvertisingId = "ad", Selection = selection, CurrencyCode = "EUR", Stake = Ten, Odds = new PlayerOdds(2m),
            Result = EBetResult.Void, ProfitLoss = Amount.CreateFromScaledValue(-100_000)
        });
        Assert.Equal((betId, "Blues", "Home", 10m, EBetResult.Void, -10m),
                     (settlement.BetId, settlement.Selection.Event.AwayTeam.Name, settlement.Selection.Key.SelectionName, (decimal)settlement.Stake, settlement.Result, (decimal)settlement.ProfitLoss));
    }

    [Fact]
    public void PayloadNamesOfPlainRenamedAndUnknownIds()
    {
        // Names usually follow the constant's name, but PriceBook is named "ExchangePrice". An id
        // with no payload, such as 42, gets "Unknown Payload Type" rather than an exception.
        Assert.Equal("OrderAccepted", ApiPayload.NameOf(ApiPayload.OrderAccepted));
        Assert.Equal("ExchangePrice", ApiPayload.NameOf(ApiPayload.PriceBook));
        Assert.Equal("BalanceQueryCommand", ApiPayload.NameOf(ApiPayload.BalanceQueryCommand));
        Assert.Equal("Unknown Payload Type", ApiPayload.NameOf(42));
    }
}

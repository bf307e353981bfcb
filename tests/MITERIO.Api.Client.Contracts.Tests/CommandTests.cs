/*
 * Tests for the client command payloads. Most tests build a command, copy it with protobuf-net's
 * Serializer.DeepClone and check that the copy keeps its values. That round trip serializes the
 * command and reads it back, so it exercises the protobuf contract rather than the constructor
 * alone. The other tests pin rules that hold without the wire: which commands count as queries,
 * how order queries compare, how provider restrictions and command statuses behave. Money and odds
 * are compared as decimals after scaling, so the expected numbers are the scaled values divided by
 * 10,000 for amounts and 1,000 for odds.
 */
using MITERIO.Api.Client.Contracts.Commands.Connecting;
using MITERIO.Api.Client.Contracts.Commands.Queries;
using MITERIO.Api.Client.Contracts.Commands.Responses;
using MITERIO.Api.Client.Contracts.Commands.Trading;
using MITERIO.Api.Client.Contracts.Commands.Trading.Selections;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Tests;

public class CommandTests
{
    /// <summary>
    /// The fluent calls change the command before it is copied, so the copy must carry the minimum
    /// price, the score and the single provider restriction as well as the constructor values.
    /// </summary>
    [Fact]
    public void PlaceOrderKeepsItsSelectionStakeAndProvidersThroughARoundTrip()
    {
        var orderId = Guid.NewGuid();
        // The stake of 250_000 scaled units is 250_000 / 10_000 = 25, which is the 25m that the
        // copy must report.
        var command = new ApiPlaceOrderCommand(orderId, Fixtures.Key("Home"), Amount.CreateFromScaledValue(250_000), new PlayerOdds(1.9m), "alice")
            .WithMinimumPrice(2.05m)
            .ForCurrentScore(1, 0)
            .OnlyAt((EProviderIdentity.Exchange, EPriceKind.Ask));

        // DeepClone serializes and deserializes the command, so a field without a protobuf member
        // would come back at its default and fail an assertion below.
        var copy = Serializer.DeepClone(command);

        Assert.Equal(orderId, copy.OrderId);
        // The request id is compared against the original's own value, so the test holds whatever
        // id the command was given.
        Assert.Equal(command.RequestId, copy.RequestId);
        Assert.Equal("alice", copy.UserName);
        Assert.Equal(25m, copy.Stake);
        Assert.Equal("Home", copy.Selection.SelectionKey.SelectionName);
        Assert.Equal(2.05m, copy.Selection.MinimumOdds);
        Assert.Equal((1, 0), (copy.Selection.HomeScore, copy.Selection.AwayScore));
        // Assert.Single fails if OnlyAt added more than one entry or if the list was lost on the
        // wire.
        var provider = Assert.Single(copy.Providers);
        Assert.Equal((EProviderIdentity.Exchange, EPriceKind.Ask), (provider.Provider, provider.PriceKind));
    }

    [Fact]
    public void ConnectKeepsItsCredentialsVersionAndCipherThroughARoundTrip()
    {
        // No cipher is passed, so the ChaCha20_Poly1305 expected below is the command's default,
        // and it must survive the round trip.
        var copy = Serializer.DeepClone(new ApiConnectCommand("alice", "secret", ApiVersion.Current));

        Assert.Equal(("alice", "secret"), (copy.Identity, copy.Password));
        Assert.Equal(ApiVersion.Current, copy.ApiVersion);
        Assert.Equal(ESecureConnectCipher.ChaCha20_Poly1305, copy.Cipher);
    }

    [Fact]
    public void SecureConnectSentEmptyComesBackWithAnEmptyArray()
    {
        // protobuf-net writes nothing for an empty collection, so this checks that the copy holds
        // an empty array rather than null.
        var copy = Serializer.DeepClone(new ApiSecureConnectCommand([]));

        Assert.NotNull(copy.EncryptedConnectCommand);
        Assert.Empty(copy.EncryptedConnectCommand);
    }

    [Fact]
    public void SetupCarriesTheMasksOfItsSportsAndProviders()
    {
        ESport[] sports = [ESport.Soccer, ESport.ESoccer];
        EProviderIdentity[] providers = [EProviderIdentity.Exchange, EProviderIdentity.Bookmaker];

        // ESport.Soccer is 1 and ESoccer is 2, so their mask bits are 1 << 1 = 2 and 1 << 2 = 4,
        // and the expected sport mask is 6. Exchange is 2 and Bookmaker is 3, which gives 4 | 8 =
        // 12 for the providers.
        var copy = Serializer.DeepClone(new ApiSetupCommand(sports, providers, tradingOnly: true));

        Assert.Equal(ESportMask.Soccer | ESportMask.ESoccer, copy.EnabledSports);
        Assert.Equal(EProviderIdentityMask.Exchange | EProviderIdentityMask.Bookmaker, copy.EnabledProviders);
        Assert.True(copy.TradingOnly);
        // CancelTimeOrdersOnDisconnect is not passed to the constructor, so this pins its default
        // of true through the round trip.
        Assert.True(copy.CancelTimeOrdersOnDisconnect);
    }

    [Fact]
    public void OrderQueryByClientIdIsASingleEntityQuery()
    {
        var clientOrderId = Guid.NewGuid();

        // Marking the id as a client id puts it in ClientOrderId and leaves OrderId null. A query
        // built from a user name alone is not a single entity query.
        var query = new ApiOrderQueryCommand(clientOrderId, isClientId: true);

        Assert.Equal(clientOrderId, query.ClientOrderId);
        Assert.Null(query.OrderId);
        Assert.True(query.IsSingleEntityQuery);
        Assert.False(new ApiOrderQueryCommand("alice").IsSingleEntityQuery);
    }

    [Fact]
    public void OrderQueryOverlapsTheSameQueryForALaterPeriodOnly()
    {
        // Overlap needs the same filters and a start no earlier than this one. A start one day
        // later overlaps and one day earlier does not. A different settlement status or user name
        // breaks sameness even when the later start would overlap.
        var first = new ApiOrderQueryCommand(new DateTime(2026, 12, 1));

        Assert.True(first.IsSameWithPeriodOverlap(new ApiOrderQueryCommand(new DateTime(2026, 12, 2))));
        Assert.False(first.IsSameWithPeriodOverlap(new ApiOrderQueryCommand(new DateTime(2026, 11, 30))));
        Assert.False(first.IsSameWithPeriodOverlap(new ApiOrderQueryCommand(new DateTime(2026, 12, 2)) { SettlementStatus = EOrderSettlementStatus.Settled }));
        Assert.False(first.IsSameWithPeriodOverlap(new ApiOrderQueryCommand(new DateTime(2026, 12, 2)) { UserName = "bob" }));
    }

    [Fact]
    public void VolumeRequestAsksAllProvidersUnlessRestricted()
    {
        var key = Fixtures.Key("Home");

        // With no restriction the mask is All. OnlyAt narrows it to the named providers, giving 4
        // | 8 = 12. An empty provider list and the None mask both throw ArgumentException rather
        // than yielding a mask that matches nothing.
        Assert.Equal(EProviderIdentityMask.All, new ApiGetVolumeCommand(key).ProviderMask);
        Assert.Equal(EProviderIdentityMask.Exchange | EProviderIdentityMask.Bookmaker,
                     new ApiGetVolumeCommand(key).OnlyAt(EProviderIdentity.Exchange, EProviderIdentity.Bookmaker).ProviderMask);
        Assert.Throws<ArgumentException>(() => new ApiGetVolumeCommand(key).OnlyAt());
        Assert.Throws<ArgumentException>(() => new ApiGetVolumeCommand(key).OnlyAt(EProviderIdentityMask.None));
    }

    [Fact]
    public void ParlayVolumeRequestKeepsItsSelectionsThroughARoundTrip()
    {
        // The selections are compared in order, so the list must keep its order through the copy
        // as well as its minimum odds of 1.5 and 2.
        var copy = Serializer.DeepClone(new ApiGetParlayVolumeCommand([new(Fixtures.Key("Home"), 1.5m), new(Fixtures.Key("Over"), 2m)]));

        Assert.Equal(["Home", "Over"], copy.Selections.Select(x => x.SelectionKey.SelectionName));
        Assert.Equal([1.5m, 2m], copy.Selections.Select(x => (decimal)x.MinimumOdds));
    }

    [Fact]
    public void ParlayExchangeAndCancelOrdersKeepTheirValuesThroughARoundTrip()
    {
        var orderId = Guid.NewGuid();
        // 100_000 scaled units is 10, the stake that the parlay and exchange orders must report
        // after the copy.
        var stake = Amount.CreateFromScaledValue(100_000);

        var parlay = Serializer.DeepClone(new ApiPlaceParlayOrderCommand(orderId, [new(Fixtures.Key("Home")), new(Fixtures.Key("Away"))], stake, new PlayerOdds(3.5m)));
        Assert.Equal((orderId, 10m, 3.5m), (parlay.OrderId, (decimal)parlay.Stake, (decimal)parlay.MinimumOdds));
        Assert.Equal(["Home", "Away"], parlay.Selections.Select(x => x.SelectionKey.SelectionName));

        var exchange = Serializer.DeepClone(new ApiPlaceExchangeOrderCommand(orderId, Fixtures.Key("Draw"), EOrderSide.None, EOrderType.None, new PlayerOdds(2.2m), stake, "alice"));
        Assert.Equal((orderId, "Draw", 10m, 2.2m, "alice"),
                     (exchange.OrderId, exchange.SelectionKey.SelectionName, (decimal)exchange.Stake, (decimal)exchange.Odds, exchange.UserName));

        var cancel = Serializer.DeepClone(new ApiCancelOrderCommand(Fixtures.Key("Draw"), orderId));
        Assert.Equal((orderId, "Draw"), (cancel.OrderId, cancel.SelectionKey.SelectionName));
    }

    [Fact]
    public void PlaceOrderOnlyAtNoProvidersThrows()
    {
        // Passing an empty provider array must throw rather than leave the order with no provider
        // to go to.
        var command = new ApiPlaceOrderCommand(Guid.NewGuid(), new ApiOrderSelection(Fixtures.Key("Home")), Amount.CreateFromScaledValue(1));

        Assert.Throws<ArgumentException>(() => command.OnlyAt(Array.Empty<EProviderIdentity>()));
    }

    [Fact]
    public void CommandStatusTellsSuccessAndNamesTheFailure()
    {
        var requestId = Guid.NewGuid();

        // A timeout fails with the message "timeout" and bad credentials fail with "rejected".
        // Accepted succeeds with no message. The constructor that takes a string succeeds and
        // keeps that string as the security token.
        var timeout = new ApiCommandStatus(requestId, EApiCommandStatus.TimeoutWaitingForResponse);
        Assert.False(timeout.Success);
        Assert.Equal("timeout", timeout.Message);

        var rejected = new ApiCommandStatus(requestId, EApiCommandStatus.InvalidCredentials);
        Assert.False(rejected.Success);
        Assert.Equal("rejected", rejected.Message);

        var accepted = new ApiCommandStatus(requestId, EApiCommandStatus.Accepted);
        Assert.True(accepted.Success);
        Assert.Null(accepted.Message);

        var token = new ApiCommandStatus(requestId, "token");
        Assert.True(token.Success);
        Assert.Equal((requestId, "token"), (token.RequestId, token.SecurityToken));
    }

    [Fact]
    public void SetupAndTheFourQueriesAreQueries()
    {
        // The setup command counts as a query alongside the market, order, status and balance
        // queries. Cancelling an order is a trading command and does not.
        Assert.True(new ApiSetupCommand().IsQuery());
        Assert.True(new ApiMarketQueryCommand().IsQuery());
        Assert.True(new ApiOrderQueryCommand().IsQuery());
        Assert.True(new ApiStatusQueryCommand().IsQuery());
        Assert.True(new ApiBalanceQueryCommand("alice").IsQuery());
        Assert.False(new ApiCancelOrderCommand(Fixtures.Key("Home"), Guid.NewGuid()).IsQuery());
    }

    [Fact]
    public void UsingRequestIdSetsTheIdOnTheSameCommand()
    {
        var command = new ApiStatusQueryCommand();
        var requestId = Guid.NewGuid();

        // UsingRequestId changes the command it is called on and returns that same instance, so it
        // can be chained without making a copy.
        Assert.Same(command, command.UsingRequestId(requestId));
        Assert.Equal(requestId, command.RequestId);
    }
}

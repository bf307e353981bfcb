using MITERIO.Api.Client.Contracts.Commands.Trading;
using MITERIO.Api.Client.Contracts.Commands.Trading.Selections;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Tests;

public class CommandTests
{
    private static readonly TreeKey HomeKey = new() { SelectionName = "Home", PriceProvider = EProviderIdentity.Exchange };

    [Fact]
    public void PlaceOrderKeepsItsSelectionStakeAndProvidersThroughARoundTrip()
    {
        var orderId = Guid.NewGuid();
        var command = new ApiPlaceOrderCommand(orderId, HomeKey, Amount.CreateFromScaledValue(250_000), new PlayerOdds(1.9m), "alice")
            .WithMinimumPrice(2.05m)
            .ForCurrentScore(1, 0)
            .OnlyAt((EProviderIdentity.Exchange, EPriceKind.Ask));

        var copy = Serializer.DeepClone(command);

        Assert.Equal(orderId, copy.OrderId);
        Assert.Equal(command.RequestId, copy.RequestId);
        Assert.Equal("alice", copy.UserName);
        Assert.Equal(25m, copy.Stake);
        Assert.Equal("Home", copy.Selection.SelectionKey.SelectionName);
        Assert.Equal(2.05m, copy.Selection.MinimumOdds);
        Assert.Equal((1, 0), (copy.Selection.HomeScore, copy.Selection.AwayScore));
        var provider = Assert.Single(copy.Providers);
        Assert.Equal((EProviderIdentity.Exchange, EPriceKind.Ask), (provider.Provider, provider.PriceKind));
    }
}

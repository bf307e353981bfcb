/*
 * Shows a round trip through the client library: four sample payloads (connect, setup, a chained
 * place-order command and an order-accepted notification) are each encoded, reported by name, type
 * code, byte length and the format Sniff reads from the bytes, then decoded back. A successful
 * decode is printed through Describe, and a failed one prints its reason. The command, data and
 * wildcard subjects for one user are printed at the end.
 */
using MITERIO.Api.Client.Contracts.Commands.Connecting;
using MITERIO.Api.Client.Contracts.Commands.Queries;
using MITERIO.Api.Client.Contracts.Commands.Trading;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Example;
using MITERIO.Api.Client.Contracts.Extensions;
using MITERIO.Api.Client.Contracts.Interfaces.Transports;
using MITERIO.Api.Client.Contracts.Notifications.Trading;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Interfaces;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;

// What a client's transport does with the library: encode each payload, sniff its format, decode it back.
var codec = new ApiPayloadCodec(new PayloadRegistry(typeof(ApiPayload).Assembly), new ProtobufSerializer());
// One key is shared by the order command and the acceptance notification, so both name the same
// selection.
var key = new TreeKey { SelectionName = "Home", PriceProvider = EProviderIdentity.Exchange };
// The same id ties the order command, its acceptance and the per-order data subject together.
var orderId = Guid.NewGuid();

IPayload[] payloads =
[
    new ApiConnectCommand("alice.smith", "secret", ApiVersion.Current),
    new ApiSetupCommand([ESport.Soccer, ESport.ESoccer], [EProviderIdentity.Exchange]),
    new ApiPlaceOrderCommand(orderId, key, Amount.CreateFromScaledValue(250_000), new PlayerOdds(1.9m), "alice.smith")
        .WithMinimumPrice(2.05m)
        .ForCurrentScore(1, 0)
        .OnlyAt(EProviderIdentity.Exchange),
    new ApiOrderAccepted(orderId)
    {
        UserName = "alice.smith", SelectionKey = key,
        RequestedStake = Amount.CreateFromScaledValue(250_000), RequestedOdds = new PlayerOdds(2.05m)
    }
];

foreach (var payload in payloads)
{
    // The type code comes back through the out parameter; TryDecode needs it to pick the payload
    // type for these bytes.
    var body = codec.Encode(payload, out var payloadType);
    Console.WriteLine($"{ApiPayload.NameOf(payloadType)} ({payloadType}): {body.Length} bytes, sniffed as {ApiPayloadCodec.Sniff(body)}");
    Console.WriteLine(codec.TryDecode(payloadType, body, out var decoded, out var failureReason)
        ? $"  decoded: {Describe(decoded)}"
        : $"  failed: {failureReason}");
}

Console.WriteLine($"command subject:  {NatsApiSubjects.CommandSubject("alice.smith")}");
Console.WriteLine($"data subject:     {NatsApiSubjects.DataSubject("alice.smith", $"trade.orders.{orderId}")}");
Console.WriteLine($"data wildcard:    {NatsApiSubjects.DataWildcardSubject("alice.smith")}");

// Connect and setup payloads get a custom line, and every other payload falls back to its own
// ToString.
static string Describe(IPayload payload) => payload switch
{
    ApiConnectCommand connect => $"connect {connect.Identity} at API {connect.ApiVersion} with {connect.Cipher}",
    ApiSetupCommand setup => $"setup sports [{setup.EnabledSports}] providers [{setup.EnabledProviders}]",
    _ => payload.ToString()!
};

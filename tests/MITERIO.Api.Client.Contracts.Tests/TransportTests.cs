/*
 * Tests that the API payload codec encodes commands and notifications along with their payload
 * type numbers, and that it decodes them back. They also check that a failed decode gives a
 * reason, that an empty body decodes to a default instance, and that Sniff guesses the
 * serialization format from a body's first bytes. Further tests check how per-user NATS subjects
 * are built and how user names are escaped inside them.
 */
using MITERIO.Api.Client.Contracts.Commands.Connecting;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Example;
using MITERIO.Api.Client.Contracts.Interfaces.Transports;
using MITERIO.Api.Client.Contracts.Notifications.Health;
using MITERIO.Api.Client.Contracts.Notifications.Trading;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Tests;

public class TransportTests
{
    /// <summary>
    /// The registry is built from the assembly that holds ApiPayload, so any payload type declared
    /// there can be looked up by number; xUnit makes a new instance for each test, so no codec is
    /// shared between tests.
    /// </summary>
    private readonly ApiPayloadCodec _codec = new(new PayloadRegistry(typeof(ApiPayload).Assembly), new ProtobufSerializer());

    [Fact]
    public void CodecCarriesACommandAndANotificationWithTheirPayloadTypes()
    {
        var body = _codec.Encode(new ApiConnectCommand("alice", "secret", ApiVersion.Current), out var connectType);
        Assert.Equal(ApiPayload.ConnectCommand, connectType);
        Assert.True(_codec.TryDecode(connectType, body, out var connect, out _));
        // Only the identity and API version are compared after the round trip; the password is not
        // asserted.
        Assert.Equal(("alice", ApiVersion.Current), (((ApiConnectCommand)connect).Identity, ((ApiConnectCommand)connect).ApiVersion));

        var orderId = Guid.NewGuid();
        // A scaled value of 125,000 reads back as 12.5 in the assertion below, so Amount keeps
        // four decimal places (125,000 / 10,000).
        var accepted = new ApiOrderAccepted(orderId) { UserName = "alice", SelectionKey = Fixtures.Key("Home"), RequestedStake = Amount.CreateFromScaledValue(125_000) };
        body = _codec.Encode(accepted, out var acceptedType);
        Assert.Equal(ApiPayload.OrderAccepted, acceptedType);
        Assert.True(_codec.TryDecode(acceptedType, body, out var decoded, out _));
        var copy = Assert.IsType<ApiOrderAccepted>(decoded);
        Assert.Equal((orderId, "alice", 12.5m), (copy.OrderId, copy.UserName, (decimal)copy.RequestedStake));
    }

    [Fact]
    public void CodecSaysWhyItCannotDecode()
    {
        // A payload number with no registered type fails before any bytes are read, and the reason
        // names that number.
        Assert.False(_codec.TryDecode(42, [0x08, 0x01], out var payload, out var reason));
        Assert.Null(payload);
        Assert.Contains("no system type registered for payload type 42", reason);

        // Field 1 announces a length-delimited value whose length runs past the body.
        Assert.False(_codec.TryDecode(ApiPayload.ConnectCommand, [0x0A, 0x7F, 0x41], out payload, out reason));
        Assert.Null(payload);
        Assert.False(string.IsNullOrEmpty(reason));
    }

    [Fact]
    public void CodecDecodesAnEmptyBodyToTheDefaultInstance()
    {
        // An empty body still succeeds and yields a reason of null, unlike the failures above.
        Assert.True(_codec.TryDecode(ApiPayload.QueryStatus, ReadOnlySpan<byte>.Empty, out var payload, out var reason));
        Assert.IsType<ApiQueryStatusModel>(payload);
        Assert.Null(reason);
    }

    [Fact]
    public void SniffTellsJsonFromTheBinaryFormat()
    {
        Assert.Equal(ESerializationFormat.Json, ApiPayloadCodec.Sniff("{\"a\":1}"u8));
        // A leading UTF-8 byte order mark and whitespace are skipped before the first bracket is
        // checked.
        Assert.Equal(ESerializationFormat.Json, ApiPayloadCodec.Sniff([0xEF, 0xBB, 0xBF, .. " \r\n\t[1]"u8]));
        // Output of the codec's own Encode is classified as the binary format.
        Assert.Equal(ESerializationFormat.MessagePack, ApiPayloadCodec.Sniff(_codec.Encode(new ApiServerStatusModel(), out _)));
        Assert.Equal(ESerializationFormat.MessagePack, ApiPayloadCodec.Sniff([0x86, 0xA1, 0x61, 0x01])); // map of six entries
        Assert.Equal(ESerializationFormat.MessagePack, ApiPayloadCodec.Sniff([0xDE, 0x00, 0x10])); // map of sixteen entries
        Assert.Equal(ESerializationFormat.Unknown, ApiPayloadCodec.Sniff([]));
        // A body of only whitespace has no bracket to find, so it stays Unknown.
        Assert.Equal(ESerializationFormat.Unknown, ApiPayloadCodec.Sniff(" \n"u8));
        Assert.Equal(ESerializationFormat.Unknown, ApiPayloadCodec.Sniff([0x0E])); // wire type 6
        Assert.Equal(ESerializationFormat.Unknown, ApiPayloadCodec.Sniff([0x02])); // field number 0
    }

    [Fact]
    public void NatsSubjectsOfOneUser()
    {
        Assert.Equal("rf.api.alice.cmd", NatsApiSubjects.CommandSubject("alice"));
        Assert.Equal("rf.api.alice.pub.trade.orders", NatsApiSubjects.DataSubject("alice", "trade.orders"));
        Assert.Equal("rf.api.alice.pub.>", NatsApiSubjects.DataWildcardSubject("alice"));
    }

    [Fact]
    public void SanitizeEscapesAllButLettersDigitsAndDashes()
    {
        Assert.Equal("Ab-9", NatsApiSubjects.Sanitize("Ab-9"));
        // Each escaped character becomes an underscore and four hex digits of its code, as '.'
        // (2E) shows.
        Assert.Equal("a_002eb", NatsApiSubjects.Sanitize("a.b"));
        // The underscore is escaped too, so an escape sequence in the output cannot be mistaken
        // for an underscore in the input.
        Assert.Equal("a_005fb", NatsApiSubjects.Sanitize("a_b"));
        // CommandSubject escapes the user name itself, so wildcard characters cannot widen the
        // subject.
        Assert.Equal("rf.api.a_002a_003e.cmd", NatsApiSubjects.CommandSubject("a*>"));
    }
}

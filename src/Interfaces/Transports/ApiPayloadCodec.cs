using System.Diagnostics.CodeAnalysis;
using MITERIO.Api.Client.Contracts.Interfaces.Configuration;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Interfaces.Transports;

/// <summary>
/// Shared serialize/deserialize routine used by every API transport (Redis, NetMQ, NATS).
///
/// Every transport that moves <see cref="IPayload"/> values across the wire does the
/// same two things: turn a payload into bytes tagged with the payload's registry type,
/// and turn (registry type, bytes) back into a payload. This class owns that routine
/// once, so each transport injects a codec instead of reimplementing it- supplying only its own framing.
///
/// The wire format is whatever <see cref="ISerializer"/> the transport was configured
/// with- binary (<see cref="ESerializationFormat.MessagePack"/>, the production default) or self-describing JSON.
/// On the subscribe side the format is no longer negotiated in the subscribe request;
/// the caller resolves it from feature-flags and then either applies it directly to the
/// decode or asks for it to be sniffed off the payload's first byte so a mixed-format
/// publisher set still decodes on a mode-agnostic transport.
/// </summary>
public sealed class ApiPayloadCodec(IApiPayloadRegistry registry, ISerializer serializer)
{
    /// <summary>
    /// Both dependencies are fixed at construction, so one codec never switches format from one
    /// message to the next.
    /// </summary>
    private readonly IApiPayloadRegistry _registry = registry;
    private readonly ISerializer _serializer = serializer;

    /// <summary>The wire format this codec serializes with.</summary>
    public ESerializationFormat Encoding => _serializer.Encoding;

    /// <summary>
    /// Serializes <paramref name="payload"/> and resolves its registry type, in one step.
    /// The caller frames the returned <paramref name="payloadType"/> alongside the bytes.
    /// </summary>
    public byte[] Encode(IPayload payload, out int payloadType)
    {
        // The type comes from the instance itself, so callers can frame it without knowing the
        // concrete class.
        payloadType = _registry.GetPayloadType(payload);
        return _serializer.Serialize(payload);
    }

    /// <summary>
    /// Decodes a payload of the given registry type from <paramref name="body"/>.
    /// An empty body yields the payload type's default instance- a payload may legitimately
    /// carry no body- matching the legacy behavior.
    /// Returns false (and the reason) when the type is unregistered or the body fails to
    /// decode; <paramref name="payload"/> is null on failure.
    /// </summary>
    public bool TryDecode(int payloadType, ReadOnlySpan<byte> body, [NotNullWhen(true)] out IPayload? payload, out string? failureReason)
    {
        // Both outs are cleared first, so every early return leaves payload null, as
        // NotNullWhen(true) promises.
        payload = null;
        failureReason = null;

        if (!_registry.TryGetSystemType(payloadType, out var payloadSystemType))
        {
            failureReason = $"no system type registered for payload type {payloadType}";
            return false;
        }

        // A zero-length body never reaches the serializer; the registered type's default instance
        // stands in for it.
        if (body.IsEmpty)
        {
            try
            {
                payload = payloadSystemType.CreateInstanceFast<IPayload>();
                if (payload is not null)
                {
                    return true;
                }

                failureReason = $"empty body and could not create default instance of {payloadSystemType.Name}";
                return false;
            }
            catch (Exception ex)
            {
                failureReason = "empty body and instance creation threw: " + ex.Message;
                return false;
            }
        }

        try
        {
            // The as cast turns a result of the wrong type into null, which is reported below
            // rather than thrown.
            payload = _serializer.Deserialize(payloadSystemType, body) as IPayload;
        }
        catch (Exception ex)
        {
            // Serializer exceptions become a failure reason, so a malformed body does not throw
            // out of this method.
            failureReason = ex.Message;
            return false;
        }

        if (payload is null)
        {
            failureReason = $"deserialize returned null or wrong type for {payloadSystemType.Name}";
        }

        return payload is not null;
    }

    /// <summary>
    /// Determines the wire format of a serialized payload from its first meaningful byte.
    /// Used on the subscribe side when a mode-agnostic transport has negotiated JSON- a
    /// publisher set built across a rolling upgrade can mix encodings on one subject, and
    /// sniffing each message lets a single subscriber decode whichever format the publisher
    /// chose rather than trusting its own configured encoding for the whole stream.
    ///
    /// A leading UTF-8 BOM and JSON whitespace are skipped first. After the skip, a <c>{</c>
    /// or <c>[</c> begins a JSON object or array. A lead byte that reads as a binary field
    /// header- a wire type of 0 to 5 in its low three bits and a non-zero field number in the
    /// rest- or as a MessagePack map or array header marks the binary format.
    ///
    /// Any other lead byte (including an empty span) is reported as unknown, and the caller
    /// decides via its configured mode rather than second-guessing.
    /// </summary>
    public static ESerializationFormat Sniff(ReadOnlySpan<byte> body)
    {
        var index = 0;

        // Skip a leading UTF-8 BOM.
        if (body.Length >= 3 && body[0] == 0xEF && body[1] == 0xBB && body[2] == 0xBF)
        {
            index = 3;
        }

        // Skip JSON whitespace.
        while (index < body.Length)
        {
            var value = body[index];
            if (value is 0x09 or 0x0A or 0x0D or 0x20)
            {
                index++;
                continue;
            }

            break;
        }

        // An empty span, or one holding only a BOM and whitespace, ends here as Unknown.
        if (index >= body.Length)
        {
            return ESerializationFormat.Unknown;
        }

        var lead = body[index];
        // This test must stay ahead of the binary check. '{' (0x7B) reads as wire type 3, field
        // 15, and '[' (0x5B) as wire type 3, field 11, so both would otherwise pass as binary.
        if (lead is (byte)'{' or (byte)'[')
        {
            return ESerializationFormat.Json;
        }

        // The low three bits hold the wire type, the remaining bits the field number.
        var wireType = lead & 0x07;
        var fieldNumber = lead >> 3;
        // For example, 0x08 is wire type 0, field 1, and counts as binary. 0x00 has field 0 and
        // 0x07 has wire type 7, so both stay Unknown. 0x80 to 0x9F are MessagePack fixmap and
        // fixarray headers; 0xDC to 0xDF are array16/32 and map16/32.
        if ((wireType <= 0x05 && fieldNumber > 0) || lead is >= 0x80 and <= 0x9F or >= 0xDC and <= 0xDF)
        {
            return ESerializationFormat.MessagePack;
        }

        return ESerializationFormat.Unknown;
    }
}

using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Models.Keys;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain;

/// <summary>
/// A Selection model delivers the relationship of a bettable proposition, such as Home team to Win an Event, within a betting market such as Asian Handicap at a given line.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.Selection)]
public class ApiSelectionModel : ApiNotificationBase, IApiTreeData
{
    /// <summary>
    /// The correlation identifier for this request, if one was provided. This allows the client to match a request that triggered transfer of this data payload with the broadcast of the request through the API.
    /// </summary>
    [ProtoIgnore]
    public Guid? RequestId { get; set; }

    /// <summary>
    /// Internal serialization helper for <see cref="RequestId"/>.
    /// </summary>
    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        // The wire value is always text. A null RequestId is written as
        // ApiConstant.EmptyGuidString rather than omitted.
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Blank or unparseable text becomes Guid.Empty. After this setter runs, RequestId is never
        // null, even when the sender had no correlation id.
        set => RequestId = value.IsNullOrEmpty() ? Guid.Empty : Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }


    /// <summary>
    /// The sequence number of this payload, for serializing payloads that enable a client to always have the most current version of data.
    /// </summary>
    [ProtoMember(2)]
    public long SequenceNumber { get; init; }

    /// <summary>
    /// This property is computed in the constructor of each data model from the specific IDs used to identify that data field, up to the depth specified in the model (so this can differ based on whether we're exporting events or candidates, etc.)
    /// </summary>
    [ProtoMember(3)]
    public required TreeKey Key { get; init; }

    /// <summary>
    /// The LineKey for this Selecgtion. The LineKey is how we identify odds lines within confined market types, i.e. AsianHandicap/Goals for a football game, or AsianHandicap/Rugby Points, or AsianHandicap/Runs for a MoneyLine/Innings, etc.
    /// </summary>
    [ProtoMember(12)]
    public int LineKey { get; init; }

    /// <summary>
    /// Whether this line is currently protected or not. When false (suspended) no bets should be offered on this selection.
    /// </summary>
    [ProtoMember(20)]
    public bool IsActive { get; init; }

    /// <summary>
    /// List of outstanding prices/volume information for this selection in this line.
    /// </summary>
    [ProtoMember(30)]
    public List<ApiPriceModel>? Prices { get; set; } // This is the only property on this message that gets updated in the course of normal business, and so we make it settable instead of init, to avoid allocation churn.

    /// <summary>
    /// List of localized price books associated with the market for this selection.
    /// </summary>
    [ProtoMember(31)]
    public List<ApiPriceBookModel>? PriceBooks { get; set; }

    /// <summary>
    /// A (not necessarily unique) number that can be used to sort Selections that are part of the same market / line.
    /// </summary>
    [ProtoIgnore]
    public int DisplayOrder => Key.SelectionName switch
    {
        "Home" or "Over" or "Odd" => 1,
        "Away" or "Under" or "Even" => 2,
        _ => 3,
    };

    /// <summary>
    /// Internal constructor for generics.
    /// </summary>
    private ApiSelectionModel() { Topic = ""; }

    /// <summary>
    /// Creates a selection data payload.
    /// </summary>
    /// <param name="topic">The NATS/Zmq/Web topic field text describing where this data payload should be routed.</param>
    /// <param name="requestId">The Correlation ID of the request that triggered this data payload, if any, otherwise null.</param>
    /// <param name="sequenceNumber">The Sequence number of this payload that allows clients to multidisplay across many data fields and ensure they always receive the most recent.</param>
    /// <param name="key">The unique identity of this line within the betting system.</param>
    /// <param name="lineKey">The LineKey for this line within the betting system.</param>
    /// <param name="isActive">Whether this line is currently protected or not. When false (suspended) no bets should be offered on this selection.</param>
    /// <param name="prices">List of outstanding prices/volume information for this selection in this line.</param>
    [SetsRequiredMembers]
    public ApiSelectionModel(string? topic, Guid? requestId, long sequenceNumber, TreeKey key, int lineKey, bool isActive, List<ApiPriceModel>? prices = null)
    {
        // Topic may be null here, whereas the private constructor uses an empty string. Key is
        // required, which is why this constructor carries SetsRequiredMembers. PriceBooks is not
        // assigned here and stays null until a caller sets it.
        Topic = topic;
        RequestId = requestId;
        SequenceNumber = sequenceNumber;
        Key = key;
        LineKey = lineKey;
        IsActive = isActive;
        // The caller's list reference is stored as given, not copied, so later changes the caller
        // makes to that list show through Prices. Null is accepted and is the default when no
        // prices are passed.
        Prices = prices;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Only the key and the open or closed state are printed. LineKey, prices and price books
        // are left out of the text.
        return $"Selection {Key} => {(IsActive ? "Open" : "Closed")}";
    }
}

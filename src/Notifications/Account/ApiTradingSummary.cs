using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Models.Types;

namespace MITERIO.Api.Client.Contracts.Notifications.Account;

/// <summary>
/// This model is used to deliver offering, or providing, and Account's current financial summary and account-in-good-standing.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
[PayloadType(ApiPayload.TradingSummary)]
public class ApiTradingSummary : ApiNotificationBase, IUserApiPayload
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
        // The getter never returns null: a null RequestId is written as
        // ApiConstant.EmptyGuidString.
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Null, empty or unparseable text becomes Guid.Empty instead of throwing, so once this
        // setter runs RequestId is never null.
        set => RequestId = value.IsNullOrEmpty() ? Guid.Empty : Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
    }


    /// <summary>
    /// The name of the trading account this payload relates to.
    /// This is specifically at the trading level, beneath any intermediary entities we may allow to offer trading on Client Accounts.
    /// </summary>
    [ProtoMember(10)]
    public required string UserName { get; set; }

    /// <summary>
    /// The cash amount that this account has available for wagers, expressed as a signed, scaled integer batch specified in <see cref="MITERIO.Contracts.Models.Types.ScalingConstants.DefaultScale"/>.
    /// </summary>
    [ProtoMember(11)]
    public long ScaledAvailable { get => Available.ScaledValue; set => Available = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// The cash amount that this account has available for wagers, expressed as a strongly typed amount of money.
    /// </summary>
    [ProtoIgnore]
    public Amount Available { get; set; }

    /// <summary>
    /// How much the exchange will allow this client to spend if they go negative.
    /// Running balance of the account's available balance minus any outstanding liabilitity prevents trading in this scenario.
    /// </summary>
    [ProtoMember(12)]
    public long ScaledGivenCredit { get => GivenCredit.ScaledValue; set => GivenCredit = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// How much the exchange will allow this client to spend if they go negative.
    /// Running balance of the account's available balance minus any outstanding liabilitity prevents trading in this scenario.
    /// </summary>
    [ProtoIgnore]
    public Amount GivenCredit { get; set; }

    /// <summary>
    /// How much the exchange is currently liable to pay this client if all outstanding bets are successful.
    /// </summary>
    [ProtoMember(14)]
    public long ScaledOutstanding { get => Outstanding.ScaledValue; set => Outstanding = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// How much the exchange is currently liable to pay this client if all outstanding bets are successful.
    /// </summary>
    [ProtoIgnore]
    public Amount Outstanding { get; set; }

    /// <summary>
    /// Today's turnover in cash (stake of bets).
    /// Today is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoMember(15)]
    public long ScaledTodayTurnover { get => TodayTurnover.ScaledValue; set => TodayTurnover = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// Today's turnover in cash (stake of bets).
    /// Today is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoIgnore]
    public Amount TodayTurnover { get; set; }

    /// <summary>
    /// Today's profit and loss in cash (profit of bets).
    /// Today is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoMember(16)]
    public long ScaledTodayProfitLoss { get => TodayProfitLoss.ScaledValue; set => TodayProfitLoss = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// Today's profit and loss in cash (profit of bets).
    /// Today is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoIgnore]
    public Amount TodayProfitLoss { get; set; }

    /// <summary>
    /// Yesterday's turnover in cash (stake of bets).
    /// Yesterday is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoMember(17)]
    public long ScaledYesterdayTurnover { get => YesterdayTurnover.ScaledValue; set => YesterdayTurnover = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// Yesterday's turnover in cash (stake of bets).
    /// Yesterday is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoIgnore]
    public Amount YesterdayTurnover { get; set; }

    /// <summary>
    /// Yesterday's profit and loss in cash (profit of bets).
    /// Yesterday is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoMember(18)]
    public long ScaledYesterdayProfitLoss { get => YesterdayProfitLoss.ScaledValue; set => YesterdayProfitLoss = Amount.CreateFromScaledValue(value); }

    /// <summary>
    /// Yesterday's profit and loss in cash (profit of bets).
    /// Yesterday is defined by the user's timezone and includes all of the wallets in the user's portfolio.
    /// </summary>
    [ProtoIgnore]
    public Amount YesterdayProfitLoss { get; set; }

    /// <summary>
    /// Private constructor only intended for messagebook deserialization.
    /// </summary>
    private ApiTradingSummary()
    {
        // With SkipConstructor, protobuf-net does not run this constructor, so a protobuf decode
        // does not make this assignment. Topic is ProtoIgnore and is not restored from the body
        // there. Only instances built through this constructor get an empty topic instead of null.
        Topic = "";
    }

    /// <summary>
    /// Creates a trading summary for the given account, routed on that account's topic.
    /// </summary>
    /// <param name="userName">The name of the trading account.</param>
    [SetsRequiredMembers]
    public ApiTradingSummary(string userName)
    {
        // The topic is derived from the account name, e.g. userName "u1" routes on "accounts.u1".
        // The name is used verbatim, so any '.' in it lands in the topic unchanged.
        Topic = $"accounts.{userName}";
        // UserName is required, and SetsRequiredMembers is valid here only because this
        // constructor assigns it. The Amount members stay at their defaults. The long Scaled*
        // properties are wire views over them, so setting a Scaled* value replaces the matching
        // Amount. The field numbers on them are the wire contract and must not be renumbered.
        UserName = userName;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Only the Amount views are printed, and GivenCredit is left out.
        return $"{this.TypeName()} {UserName} => A:{Available}, O:{Outstanding}, T-TO:{TodayTurnover}, T-PL:{TodayProfitLoss}, Y-TO:{YesterdayTurnover}, Y-PL:{YesterdayProfitLoss}";
    }
}

/*
 * Answers a parlay request with the stake range the user may play, the odds, a reject reason and
 * per-selection validation results, as a protobuf-net payload. Amounts and odds travel as scaled
 * integers through mapped properties that rebuild Amount and PlayerOdds. RequestId travels as
 * text. The full constructor chains to the parameterless one, so both constructors give the base
 * "trade.volumes".
 */
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Interfaces.Notifications;
using MITERIO.Api.Client.Contracts.Notifications.Base;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Models.Keys;
using MITERIO.Contracts.Models.Types;
using MITERIO.Contracts.Serialization;
using MITERIO.Common.Extensions;
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Notifications.Trading;

/// <summary>
/// Small payload notification to report the minimum and maximum volume playable for a
/// parlay request.
/// </summary>
[PayloadType(ApiPayload.ParlayVolume)]
[ProtoContract(SkipConstructor = true)]
[CompatibilityLevel(CompatibilityLevel.Level300)]
public class ApiParlayVolume : ApiNotificationBase, IUserApiPayload
{
    public ApiParlayVolume() : base("trade.volumes") { }

    [SetsRequiredMembers]
    public ApiParlayVolume(Guid requestId, string userName, EBetRejectReason rejectReason, PlayerOdds odds, Amount minAmount, Amount maxAmount,
        List<ApiParlaySelectionValidation> validatedSelections) : this()
    {
        RequestId = requestId;
        UserName = userName;
        RejectReason = rejectReason;
        Odds = odds;
        MinAmount = minAmount;
        MaxAmount = maxAmount;
        ValidatedSelections = validatedSelections;
    }

    /// <summary>
    /// Init-only, so code can set it only during construction or in an initializer. Init accessors
    /// are ordinary setters at runtime, which lets protobuf-net assign the mapped text property
    /// below while reading.
    /// </summary>
    [ProtoIgnore]
    public Guid? RequestId { get; init; }

    [ProtoMember(1, Name = "RequestId")]
    private string RequestIdValue
    {
        get => RequestId?.ToString() ?? ApiConstant.EmptyGuidString;
        // Empty or unparsable text reads back as Guid.Empty rather than null.
        init => RequestId = value.IsNullOrEmpty() || !Guid.TryParse(value, out var id) ? Guid.Empty : id;
    }

    [ProtoMember(10)]
    public required string UserName { get; set; }

    [ProtoIgnore]
    public PlayerOdds Odds { get; set; }

    [ProtoMember(20)]
    public EBetRejectReason RejectReason { get; set; }

    [ProtoMember(21)]
    public int ScaledOdds
    {
        get => Odds.ScaledValue;
        set => Odds = PlayerOdds.CreateFromScaledValue(value);
    }

    [ProtoMember(22)]
    public long ScaledMinAmount
    {
        get => MinAmount.ScaledValue;
        set => MinAmount = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount MinAmount { get; set; }

    [ProtoMember(23)]
    public long ScaledMaxAmount
    {
        get => MaxAmount.ScaledValue;
        set => MaxAmount = Amount.CreateFromScaledValue(value);
    }

    [ProtoIgnore]
    public Amount MaxAmount { get; set; }

    /// <summary>
    /// Nullable and not required, so readers must allow for a missing list, as ToString does.
    /// </summary>
    [ProtoMember(30)]
    public List<ApiParlaySelectionValidation>? ValidatedSelections { get; set; }

    /// <summary>
    /// Counts selections whose Error is not None against the total. For example, three selections
    /// with one error print "(1/3 selections has errors)", and a null list prints 0/0.
    /// </summary>
    public override string ToString()
        => $"Parlay Volume => {MinAmount} - {MaxAmount} [{RejectReason}] ({ValidatedSelections?.Where(x => x.Error != ESelectionError.None).Count() ?? 0}/{ValidatedSelections?.Count ?? 0} selections has errors)";
}

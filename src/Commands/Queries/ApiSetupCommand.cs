/*
 * Builds the session setup message. It selects enabled sports and providers as flag masks and sets
 * a trading-only switch and whether time orders are cancelled on disconnect. Every constructor
 * ends in the mask-based one, which assigns a new RequestId and stores the four settings. The
 * array and sequence overloads first fold their items into masks with AsMask.
 */
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Common.Extensions;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Commands.Queries
{
    /// <summary>
    /// SkipConstructor is false here, so protobuf-net runs the parameterless constructor before
    /// reading fields. A fresh RequestId and the default masks are therefore in place, and fields
    /// present in the message overwrite them.
    /// </summary>
    [ProtoContract(SkipConstructor = false)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.SetupCommand)]
    public class ApiSetupCommand : IApiCommand
    {
        /// <summary>
        /// Unique API user request identifier selected by the user.
        /// This ID is also used in relevant notifications.
        /// </summary>
        [ProtoIgnore]
        public Guid RequestId { get; set; }

        [ProtoMember(1, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        [ProtoMember(2)]
        public string? SecurityToken { get; set; }

        /// <summary>
        /// IsRequired makes protobuf-net write the mask even when its value is zero, so an empty
        /// selection is sent explicitly instead of being omitted.
        /// </summary>
        [ProtoMember(10, OverwriteList = true, IsRequired = true)]
        public ESportMask EnabledSports { get; set; }

        [ProtoMember(11, OverwriteList = true, IsRequired = true)]
        public EProviderIdentityMask EnabledProviders { get; set; }

        [ProtoMember(12)]
        public bool TradingOnly { get; set; }

        /// <summary>
        /// All time ordes are cancelled when a user is disconnected.
        /// </summary>
        [ProtoMember(13, IsRequired = true)]
        public bool CancelTimeOrdersOnDisconnect { get; set; }


        /// <summary>
        /// Defaults are ESports for sports and Independents for providers, with trading-only off
        /// and cancellation on disconnect on.
        /// </summary>
        public ApiSetupCommand() : this(ESportMask.ESports, EProviderIdentityMask.Independents) { }

        /// <summary>
        /// The arrays are folded into flag masks before delegating, so the order of items does not
        /// carry into the message.
        /// </summary>
        public ApiSetupCommand(ESport[] enabledSports, EProviderIdentity[] enabledProviders, bool tradingOnly = false, bool cancelTimeOrdersOnDisconnect = true) :
                    this(enabledSports.AsMask(), enabledProviders.AsMask(), tradingOnly, cancelTimeOrdersOnDisconnect)
        { }

        public ApiSetupCommand(IEnumerable<ESport> enabledSports, IEnumerable<EProviderIdentity> enabledProviders, bool tradingOnly = false, bool cancelTimeOrdersOnDisconnect = true) :
                    this(enabledSports.AsMask(), enabledProviders.AsMask(), tradingOnly, cancelTimeOrdersOnDisconnect)
        { }

        /// <summary>
        /// Every other constructor reaches this one, so it is the single place where RequestId is
        /// assigned.
        /// </summary>
        public ApiSetupCommand(ESportMask enabledSports = ESportMask.ESports, EProviderIdentityMask enabledProviders = EProviderIdentityMask.Independents,
               bool tradingOnly = false, bool cancelTimeOrdersOnDisconnect = true)
        {
            RequestId = Guid.NewGuid();
            EnabledSports = enabledSports;
            EnabledProviders = enabledProviders;
            TradingOnly = tradingOnly;
            CancelTimeOrdersOnDisconnect = cancelTimeOrdersOnDisconnect;
        }

        [ProtoIgnore]
        public EApiCommand Id => EApiCommand.Setup;

        [ProtoIgnore]
        public string? Origin { get; set; }
    }
}

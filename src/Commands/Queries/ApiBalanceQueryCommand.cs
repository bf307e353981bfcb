/*
 * Carries a balance request for one named user as a protobuf-net message. Every instance built in
 * code gets a fresh RequestId from its initializer. The Id property fixes the command kind, and
 * Origin stays off the wire.
 */
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Commands.Queries
{
    /// <summary>
    /// Queries the balance for a specific user.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.BalanceQueryCommand)]
    public class ApiBalanceQueryCommand : IApiQueryCommand
    {
        /// <summary>
        /// Unique API user request identifier selected by the user.
        /// This ID is also used in relevant notifications.
        /// </summary>
        [ProtoIgnore]
        public Guid RequestId { get; set; } = Guid.NewGuid();

        /// <summary>
        /// RequestId crosses the wire as text. A received value that does not parse as a GUID
        /// becomes Guid.Empty instead of failing. SkipConstructor also bypasses the initializer, so
        /// a message without field 1 yields Guid.Empty too.
        /// </summary>
        [ProtoMember(1, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        [ProtoMember(2)]
        public string? SecurityToken { get; set; }

        [ProtoMember(3)]
        public string? UserName { get; set; }

        public ApiBalanceQueryCommand() { }

        /// <summary>
        /// Chaining to the parameterless constructor keeps the RequestId initializer in effect
        /// before UserName is set.
        /// </summary>
        public ApiBalanceQueryCommand(string userName) :
            this()
        {
            UserName = userName;
        }

        [ProtoIgnore]
        public EApiCommand Id => EApiCommand.BalanceQuery;

        [ProtoIgnore]
        public string? Origin { get; set; }
    }
}

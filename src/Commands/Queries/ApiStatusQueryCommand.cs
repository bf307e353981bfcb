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
    /// Queries the status of a specified command that has been executed before.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
    [WellKnownId(ApiPayload.StatusQueryCommand)]
    [PayloadType(ApiPayload.StatusQueryCommand)]
    public class ApiStatusQueryCommand : IApiQueryCommand
    {
        /// <summary>
        /// Unique API user request identifier selected by the user.
        /// This ID is also used in relevant notifications.
        /// </summary>
        [ProtoIgnore]
        public Guid RequestId { get; set; } = Guid.NewGuid();

        /// <summary>
        /// RequestId is sent as text. A missing or unparseable field 1 leaves Guid.Empty, because
        /// the constructor and the initializer are skipped on protobuf deserialization.
        /// </summary>
        [ProtoMember(1, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        [ProtoMember(2)]
        public string? SecurityToken { get; set; }

        /// <summary>
        /// Here RequestId gets a new Guid from its initializer.
        /// </summary>
        public ApiStatusQueryCommand() { }

        [ProtoIgnore]
        public EApiCommand Id => EApiCommand.StatusQuery;

        [ProtoIgnore]
        public string? Origin { get; set; }
    }
}

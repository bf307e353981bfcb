/*
 * Carries a command's outcome back to the client, keyed by the request it answers. It holds a
 * status, an optional message, and on acceptance either a security token or an encrypted key. Each
 * constructor fills one of these shapes, and Success classifies the status by its position in the
 * enum.
 */
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Commands.Responses
{
    /// <summary>
    /// A common command response that is returned by some commands to report their processing status.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [GenerateSerializer(GenerateFieldIds = GenerateFieldIds.PublicProperties, IncludePrimaryConstructorParameters = true)]
    [WellKnownId(ApiPayload.CommandStatus)]
    [PayloadType(ApiPayload.CommandStatus)]
    public class ApiCommandStatus : IPayload
    {
        [ProtoIgnore]
        public Guid RequestId { get; set; }

        /// <summary>
        /// Field 5 carries the request ID as text because numbers 1 to 4 are taken by the other
        /// members. An unparsable value becomes Guid.Empty.
        /// </summary>
        [ProtoMember(5, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        [ProtoMember(1)]
        public EApiCommandStatus Status { get; set; }

        [ProtoMember(2)]
        public string? Message { get; set; }
       
        [ProtoMember(3)]
        public string? SecurityToken { get; set; }

        [ProtoMember(4)]
        public byte[]? EncryptedKey { get; set; }


        public ApiCommandStatus() { }

        /// <summary>
        /// Returns an accepted status that carries a security token for later commands.
        /// </summary>
        public ApiCommandStatus(Guid requestId, string securityToken)
        {
            RequestId = requestId;
            Status = EApiCommandStatus.Accepted;
            SecurityToken = securityToken;
        }

        /// <summary>
        /// Returns an accepted status that carries an encrypted key in place of a token.
        /// </summary>
        public ApiCommandStatus(Guid requestId, byte[] encryptedKey)
        {
            RequestId = requestId;
            Status = EApiCommandStatus.Accepted;
            EncryptedKey = encryptedKey;
        }

        public ApiCommandStatus(Guid requestId, EApiCommandStatus status, string? message = null)
        {
            RequestId = requestId;
            Status = status;
            // Status must be assigned first because Success reads it. With no message, a
            // successful status leaves Message null, TimeoutWaitingForResponse gives "timeout",
            // and any other failure gives "rejected".
            Message = message ?? (Success ? null : status == EApiCommandStatus.TimeoutWaitingForResponse ? "timeout" : "rejected");
        }

        /// <summary>
        /// Accepted and every status with a lower underlying value count as success. Reordering the
        /// enum changes this result.
        /// </summary>
        [ProtoIgnore]
        public bool Success => Status <= EApiCommandStatus.Accepted;

        /// <summary>
        /// The time it took to process the command.
        /// </summary>
        [ProtoIgnore]
        public TimeSpan Elapsed { get; set; }
    }
}

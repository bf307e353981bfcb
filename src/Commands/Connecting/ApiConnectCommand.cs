using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Commands.Connecting.Security;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Interfaces;
using MITERIO.Contracts.Models;
using System.Diagnostics.CodeAnalysis;

namespace MITERIO.Api.Client.Contracts.Commands.Connecting
{
    /// <summary>
    /// Initiates a user connection to the API service.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.ConnectCommand)]
    public class ApiConnectCommand : IApiCommand
    {
        /// <summary>
        /// Unique user request identifier selected by the user.
        /// This ID is also used in the reply (if replied).
        /// </summary>
        [ProtoIgnore]
        public Guid RequestId { get; set; } = Guid.NewGuid();

        /// <summary>
        /// RequestId travels as text in field 1 under the name RequestId. Deserialization skips the
        /// constructor and the NewGuid initializer, so a missing field leaves Guid.Empty.
        /// </summary>
        [ProtoMember(1, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            // Text that is not a valid Guid becomes Guid.Empty instead of failing the whole
            // message.
            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        /// <summary>
        /// Some security token that may have been previously provided or any other custom security token.
        /// <para>Please note, that if some security token is provided here the user will be authenticated using the provided security token instead of any other fields.</para>
        /// </summary>
        [ProtoMember(2)]
        public string? SecurityToken { get; set; }

        /// <summary>
        /// The login/api name that is allowed to access the specific parent or sub user.
        /// </summary>
        [ProtoMember(11)]
        public required string Identity { get; init; }

        /// <summary>
        /// The password required for API user authentification.
        /// </summary>
        [ProtoMember(12)]
        public string? Password { get; set; }

        [ProtoMember(13)]
        public int ApiMajorVersion { get; init; }

        [ProtoMember(14)]
        public int ApiMinorVersion { get; init; }

        [ProtoMember(15)]
        public ApiPublicKey? PublicKey { get; set; }

        /// <summary>
        /// Preferable AEAD cipher to use for subsequent secure connection between the client and the server.
        /// </summary>
        [ProtoMember(16)]
        public ESecureConnectCipher Cipher { get; set; }

        /// <summary>
        /// Callers using this constructor must still set Identity in an object initializer, because
        /// it is required.
        /// </summary>
        public ApiConnectCommand() { }

        /// <summary>
        /// Tells the compiler that every required member is set here, so no object initializer is
        /// needed for Identity.
        /// </summary>
        [SetsRequiredMembers]
        public ApiConnectCommand(string identity, string password, int majorVersion,
            int minorVersion, ESecureConnectCipher cipher = ESecureConnectCipher.ChaCha20_Poly1305)
        {
            Identity = identity;
            Password = password;
            ApiMajorVersion = majorVersion;
            ApiMinorVersion = minorVersion;
            Cipher = cipher;
        }

        /// <summary>
        /// apiVersion must not be null. Only Major and Minor are kept, so 3.1.4 is sent as 3.1.
        /// </summary>
        [SetsRequiredMembers]
        public ApiConnectCommand(string identity, string password, Version apiVersion,
            ESecureConnectCipher cipher = ESecureConnectCipher.ChaCha20_Poly1305) :
            this(identity, password, apiVersion.Major, apiVersion.Minor, cipher)
        { }

        /// <summary>
        /// This is fixed for the type and is never written to the wire.
        /// </summary>
        [ProtoIgnore]
        public EApiCommand Id => EApiCommand.Connect;

        /// <summary>
        /// This is not serialized, so a value set on one side does not reach the other.
        /// </summary>
        [ProtoIgnore]
        public string? Origin { get; set; }


        /// <summary>
        /// This is built anew from the two wire fields on each read, so it never has a build or
        /// revision part.
        /// </summary>
        [ProtoIgnore]
        public Version ApiVersion => new(ApiMajorVersion, ApiMinorVersion);
    }
}

namespace MITERIO.Api.Client.Contracts.Enumerations;

/// <summary>
/// Values fall into groups by range. 0 to 2 are general outcomes. The 1000s cover license,
/// credentials, token, authorization and client compatibility. The 1100s cover delivery,
/// connection, timeout and server faults. The 1200s cover query, setup and command rejections.
/// Every member has an explicit value, so the gaps between groups stay free and reordering members
/// changes nothing. Put a new code in the range of its group to keep that grouping. None is 0, the
/// default for a status that was never set.
/// </summary>
public enum EApiCommandStatus
{
    /// <summary>
    ///     Protobuf sentinel value representing no status.
    /// </summary>
    None = 0,

    /// <summary>
    ///     Command accepted: no problems with command.
    /// </summary>
    Accepted = 1,

    /// <summary>
    ///     Feature not available: command required to handle a capability. Not all providers support all capabilities.
    /// </summary>
    FeatureUnavailable = 2,

    /// <summary>
    ///     Invalid license: license is invalid, expired, or revoked.
    /// </summary>
    InvalidLicense = 1000,

    /// <summary>
    ///     Invalid credentials: username and / or password not recognized.
    /// </summary>
    InvalidCredentials = 1001,

    /// <summary>
    ///     Invalid authorization: authorization token is expired or not recognized.
    /// </summary>
    InvalidSecurityToken = 1002,

    /// <summary>
    ///     Not authorized: caller not authorized for command or query.
    /// </summary>
    NotAuthorized = 1003,

    /// <summary>
    ///     Incompatible client: client not compatible with server.
    /// </summary>
    IncompatibleClient = 1004,

    /// <summary>
    ///     Invalid topic: query topic is incorrect.
    /// </summary>
    InvalidTopic = 1005,

    /// <summary>
    ///     Incompatible client: client not compatible with server.
    /// </summary>
    ClientServerVersionMismatch = 1006,

    /// <summary>
    ///     Slow subscriber: client is unable to consume messages.
    /// </summary>
    SlowSubscriber = 1100,

    /// <summary>
    ///     Message loss detected.
    /// </summary>
    MessageLoss = 1101,

    /// <summary>
    ///     Connection lost.
    /// </summary>
    ConnectionLost = 1102,

    /// <summary>
    ///     Timeout waiting for response.
    /// </summary>
    TimeoutWaitingForResponse = 1103,

    /// <summary>
    ///     No response to a request.
    /// </summary>
    NoResponse = 1104,

    /// <summary>
    ///     A server error occurred.
    /// </summary>
    ServerFault = 1105,

    /// <summary>
    ///     Unknown command.
    /// </summary>
    UnknownCommand = 1106,

    /// <summary>
    ///     Invalid API message envelope
    /// </summary>
    InvalidMessageEnvelope = 1107,

    /// <summary>
    ///     No matching data: topic correct but no data to consume or query matches no data.
    /// </summary>
    NoMatch = 1200,

    /// <summary>
    ///     Not found: topic incorrect, provider not defined, or market missing.
    /// </summary>
    NotFound = 1201,

    /// <summary>
    ///     Query invalid: one or more query parameters are invalid.
    /// </summary>
    InvalidQuery = 1202,

    /// <summary>
    ///     Query limit exceeded.
    /// </summary>
    QueryLimitExceeded = 1203,

    /// <summary>
    ///     Volume requests exceeded.
    /// </summary>
    VolumeRequestsExceeded = 1204,

    /// <summary>
    ///     Setup needs to be performed before command can be run.
    /// </summary>
    MissingSetup = 1205,

    /// <summary>
    ///     Command is invalid.
    /// </summary>
    InvalidCommand = 1206,

    /// <summary>
    ///     Too many connection attempts for a user in a short period.
    /// </summary>
    TooManyConnectionAttempts = 1207
}

using MITERIO.Api.Client.Contracts.Enumerations;
using RF.Messaging.Contracts.Interfaces.Configuration;

namespace MITERIO.Api.Client.Contracts.Interfaces.Configuration;

/// <summary>
///     TeldeLix API client configuration.
/// </summary>
public interface IApiClientConfiguration
{
    /// <summary>
    ///     Gets the username.
    /// </summary>
    string? UserName { get; }

    /// <summary>
    ///     Gets the password.
    /// </summary>
    string? Password { get; }

    /// <summary>
    ///	Gets the cipher to encrypt key exchanges with.
    /// </summary>
    ESecureConnectCipher Cipher { get; }

    /// <summary>
    /// Gets the command channel configuration.
    /// </summary>
    IChannelSettings CommandChannelConfiguration { get; }

    /// <summary>
    /// Gets the data channel configuration.
    /// </summary>
    IChannelSettings DataChannelConfiguration { get; }
}

namespace MITERIO.Api.Client.Contracts.Enumerations;

/// <summary>
///     Indicating the status of a third-party odds provider.
/// </summary>
public enum EApiProviderStatus
{
    /// <summary>
    ///     Provider is offline
    /// </summary>
    Offline,

    /// <summary>
    ///     Provider is online.
    /// </summary>
    Online
}

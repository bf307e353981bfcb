namespace MITERIO.Api.Client.Contracts.Enumerations;

/// <summary>
/// No member has an explicit value, so they number from 0 in order: None is 0 and Timeout is 5.
/// Inserting a member shifts every later value.
/// </summary>
public enum EApiVolumeStatus
{
    /// <summary>
    ///     None; error.
    /// </summary>
    None,

    /// <summary>
    ///     Success.
    /// </summary>
    Success,

    /// <summary>
    ///     User cannot trade.
    /// </summary>
    UserNotConfiguredForTrading,

    /// <summary>
    ///     Invalid or expired selection.
    /// </summary>
    InvalidOrExpiredSelection,

    /// <summary>
    ///     No price providers.
    /// </summary>
    NoPriceProviders,

    /// <summary>
    ///     Timeout waiting for volume.
    /// </summary>
    Timeout
}

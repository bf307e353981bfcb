namespace MITERIO.Api.Client.Contracts.Enumerations;

/// <summary>
/// Each member has a fixed number, so declaration order does not set values. GetParlayVolume (5024)
/// sits before PlaceOrder (5021). Keep every number as it is when reordering or adding members.
/// </summary>
public enum EApiCommand
{
    /// <summary>
    ///     Unencrypted connect command for testing only.
    /// </summary>
    Connect = 5000,

    /// <summary>
    ///     Encrypted connect command.
    /// </summary>
    SecureConnect = 5001,

    /// <summary>
    ///     Disconnect command.
    /// </summary>
    Disconnect = 5002,

    /// <summary>
    ///     Setup command.
    /// </summary>
    Setup = 5003,

    /// <summary>
    ///     Request market data.
    /// </summary>
    MarketQuery = 5010,

    /// <summary>
    ///     Request order data.
    /// </summary>
    OrderQuery = 5011,

    /// <summary>
    ///     Request status of connection.
    /// </summary>
    StatusQuery = 5012,

    /// <summary>
    ///     Request balance data.
    /// </summary>
    BalanceQuery = 5013,

    /// <summary>
    ///     Get volume.
    /// </summary>
    GetVolume = 5020,

    /// <summary>
    ///     Get parlay volume.
    /// </summary>
    GetParlayVolume = 5024,

    /// <summary>
    ///     Place order.
    /// </summary>
    PlaceOrder = 5021,

    /// <summary>
    ///     Place parlay order.
    /// </summary>
    PlaceParlayOrder = 5023,

    /// <summary>
    ///     Place exchange order.
    /// </summary>
    PlaceExchangeOrder = 5025,

    /// <summary>
    ///     Cancel order.
    /// </summary>
    CancelOrder = 5022
}

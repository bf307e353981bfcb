namespace MITERIO.Api.Client.Contracts.Enumerations;

/// <summary>
/// Connection status of APIClient to TeldeLix.
/// </summary>
public enum EApiConnectionStatus
{
    /// <summary>
    /// Not connected.
    /// </summary>
    Disconnected,
    /// <summary>
    /// Attempting to connect.
    /// </summary>
    Connecting,
    /// <summary>
    /// Connection established.
    /// </summary>
    Connected
}

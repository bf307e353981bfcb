/*
 * Holds protocol version markers as Version objects: Current and ExchangeVersion are both 7.0,
 * SecureAuthVersion is 6.3 and VolumeInTreeVersion is 6.2.
 */
namespace MITERIO.Api.Client.Contracts.Constants;

public static class ApiVersion
{
    public static readonly Version Current             = new Version(7, 0);

    public static readonly Version ExchangeVersion     = new Version(7, 0);
    
    public static readonly Version SecureAuthVersion   = new Version(6, 3);

    public static readonly Version VolumeInTreeVersion = new Version(6, 2);
}

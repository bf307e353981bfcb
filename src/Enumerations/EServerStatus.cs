/*
 * Server status with Offline and Online either side of zero Unspecified.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum EServerStatus
{
    Unspecified = 0,
    Offline = -1,
    Online = +1
}

/*
 * Whether market data is current or historic; None is zero.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum EMarketDataSource
{
    None,
    Current,
    Historic
}

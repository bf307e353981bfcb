/*
 * Entity levels that can be merged, with None first.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum EEntityMerge
{
    None,
    Region,
    League,
    Team,
    Event
}

/*
 * Kinds of change to an entity, with None first.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum EEntityChange
{
    None,
    Added,
    Updated,
    Removed
}

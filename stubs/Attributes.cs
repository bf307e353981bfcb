// Stands in for the maker's MITERIO.Contracts library (attributes), which no registry serves.
namespace MITERIO.Contracts.Attributes;

/// <summary>
/// Marks a payload class with the id that a payload registry maps it to on the wire.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class PayloadTypeAttribute(int id) : Attribute
{
    public int Id { get; } = id;
}

/// <summary>
/// Marks a type with the well-known id that its generated serializer is registered under.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class WellKnownIdAttribute(uint id) : Attribute
{
    public uint Id { get; } = id;
}

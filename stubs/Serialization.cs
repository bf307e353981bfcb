// Stands in for the maker's MITERIO.Contracts library (serialization helpers), which no registry serves.
namespace MITERIO.Contracts.Serialization;

public static class ProtoCoercion
{
    /// <summary>
    /// protobuf-net leaves an empty collection that went out on the wire as null: this puts the fallback in its place.
    /// </summary>
    public static T NotNull<T>(T? value, T fallback) where T : class => value ?? fallback;
}

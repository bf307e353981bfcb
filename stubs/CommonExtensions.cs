// Stands in for the maker's MITERIO.Common library (extensions), which no registry serves.
namespace MITERIO.Common.Extensions;

public static class CommonExtensions
{
    public static bool IsNullOrEmpty(this string? value) => string.IsNullOrEmpty(value);

    public static bool IsNullOrEmpty<T>(this IEnumerable<T>? values) => values is null || !values.Any();

    public static string TypeName(this object value) => value.GetType().Name;

    /// <summary>Creates an instance through the type's parameterless constructor, public or not.</summary>
    public static T? CreateInstanceFast<T>(this Type type) where T : class =>
        Activator.CreateInstance(type, nonPublic: true) as T;

    public static List<T> NotNull<T>(this List<T>? list, List<T> fallback) => list ?? fallback;
}

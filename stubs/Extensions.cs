// Stands in for the maker's MITERIO.Contracts library (extensions), which no registry serves.
using MITERIO.Contracts.Enumerations;

namespace MITERIO.Contracts.Extensions;

public static class ContractExtensions
{
    public static ESportMask AsMask(this IEnumerable<ESport> sports) =>
        sports.Aggregate(ESportMask.None, (mask, sport) => mask | (ESportMask)(1 << (int)sport));

    public static EProviderIdentityMask AsMask(this IEnumerable<EProviderIdentity> providers) =>
        providers.Aggregate(EProviderIdentityMask.None, (mask, provider) => mask | (EProviderIdentityMask)(1 << (int)provider));

    /// <summary>The first eight hexadecimal digits of the id, enough to tell ids apart in a log line.</summary>
    public static string ShortId(this Guid id) => id.ToString("N")[..8];
}

// Stands in for the maker's MITERIO.Contracts library (tree keys), which no registry serves.
using MITERIO.Contracts.Enumerations;
using ProtoBuf;

namespace MITERIO.Contracts.Models.Keys;

/// <summary>
/// Identifies a node of the market tree: the selection it names and the provider that prices it.
/// </summary>
[ProtoContract]
public class TreeKey
{
    [ProtoMember(1)]
    public string? SelectionName { get; set; }

    [ProtoMember(2)]
    public EProviderIdentity PriceProvider { get; set; }

    public override string ToString() => $"{SelectionName}/{PriceProvider}";
}

using System.Diagnostics.CodeAnalysis;
using ProtoBuf;

namespace MITERIO.Api.Client.Contracts.Notifications.Domain;

/// <summary>
/// This model is used to deliver geographical entities such as regions that host teams to the users of the exchange API.
/// Normally, clients retains a long-lifetime copy of this data, and subscribers to refreshes in the data by monitoring the incoming <see cref="ApiRegionChangeModel"/> published when this data is updated.
/// </summary>
[ProtoContract(SkipConstructor = true)]
[ProtoBuf.CompatibilityLevel(ProtoBuf.CompatibilityLevel.Level300)]
public class ApiRegionModel
{
    /// <summary>
    /// Creates a static copy of a region.
    /// </summary>
    /// <param name="id">The region identity.</param>
    /// <param name="name">The (potentially translated) region name.</param>
    /// <param name="countryCode">The IOC (3-char) international code for the country that this region is part of.</param>
    [SetsRequiredMembers]
    public ApiRegionModel(long id, string name, string countryCode)
    {
        // Assigning Name here satisfies the required member, which SetsRequiredMembers tells the
        // compiler, so callers need no object initializer. With SkipConstructor set, protobuf-net
        // does not run constructors when deserializing, so nothing placed here runs for received
        // messages.
        this.Id = id;
        this.Name = name;
        this.CountryCode = countryCode;
    }

    /// <summary>
    /// Parameterless constructor for serialization.
    /// </summary>
    public ApiRegionModel()
    {
    }

    /// <summary>
    /// The exchange-assigned identifier for this region.
    /// </summary>
    [ProtoMember(10)]
    public long Id { get; init; }

    /// <summary>
    /// The (localized, if available) display name of this region.
    /// </summary>
    [ProtoMember(11)]
    public required string Name { get; init; }

    /// <summary>
    /// An (IOC standard 3-character) Country Code, which identifies the country that this region is in.
    /// Intended use is to clarify which team means which if two teams in different countries have the same name, e.g. NIL (NLD) vs Nil (USA).
    /// </summary>
    [ProtoMember(12)]
    public string? CountryCode { get; init; }

    /// <inheritdoc />
    public override string ToString()
    {
        // A null CountryCode prints as empty parentheses, e.g. "Region 7 => North ()".
        return $"Region {Id} => {Name} ({CountryCode})";
    }
}

// Stands in for the maker's MITERIO.Contracts library (money and odds types), which no registry serves.
using System.Globalization;

namespace MITERIO.Contracts.Models.Types;

public static class ScalingConstants
{
    /// <summary>How many scaled units make one unit of money.</summary>
    public const long DefaultScale = 10_000;

    /// <summary>How many scaled units make one unit of decimal odds.</summary>
    public const int OddsScale = 1_000;
}

/// <summary>
/// An amount of money, held as a whole number of <see cref="ScalingConstants.DefaultScale"/> units.
/// </summary>
public readonly struct Amount(long scaledValue)
{
    public long ScaledValue { get; } = scaledValue;

    public static Amount CreateFromScaledValue(long scaledValue) => new(scaledValue);

    public static implicit operator decimal(Amount amount) => (decimal)amount.ScaledValue / ScalingConstants.DefaultScale;

    public override string ToString() => ((decimal)this).ToString(CultureInfo.InvariantCulture);
}

/// <summary>
/// Decimal odds offered to a player, held as a whole number of <see cref="ScalingConstants.OddsScale"/> units.
/// </summary>
public readonly struct PlayerOdds
{
    public int ScaledValue { get; }

    private PlayerOdds(int scaledValue) => ScaledValue = scaledValue;

    public PlayerOdds(decimal odds) : this((int)Math.Round(odds * ScalingConstants.OddsScale, MidpointRounding.AwayFromZero))
    {
    }

    public static PlayerOdds CreateFromScaledValue(int scaledValue) => new(scaledValue);

    public static explicit operator PlayerOdds(decimal odds) => new(odds);

    public static implicit operator decimal(PlayerOdds odds) => (decimal)odds.ScaledValue / ScalingConstants.OddsScale;

    public override string ToString() => ((decimal)this).ToString(CultureInfo.InvariantCulture);
}

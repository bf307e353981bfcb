namespace MITERIO.Api.Client.Contracts.Constants;

/// <summary>
/// Provides constant values and default configuration data used by the API model and notification layers.
/// </summary>
/// <remarks>This class exposes string constants for entity identifiers, such as an empty GUID string, and
/// defines default timeout values for configuration options. All members are static and thread-safe. These constants
/// facilitate consistent usage across the codebase and help maintain readability by providing named values
/// instead of inline literals.</remarks>
public static class ApiConstant
{
    /// <summary>
    /// When there's no ID for an object, this constant can be used as a placeholder or default value.
    /// </summary>
    public static readonly string EmptyGuidString = "00000000-0000-0000-0000-000000000000";

    /// <summary>
    /// The default timeout in seconds or duration to wait when requesting volume information for a bet.
    /// </summary>
    public static TimeSpan VolumeRequestTimeout { get; } = TimeSpan.FromSeconds(15);

    /// <summary>
    /// How many characters are allowed in a maker correlation text field.
    /// </summary>
    public static int MakerCorrelationTextLength { get; } = 100;
}

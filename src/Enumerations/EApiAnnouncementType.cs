/*
 * Lists announcement categories, with None as the zero default.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum EApiAnnouncementType
{
    None = 0,
    SystemInformation,
    MarketInformation,
    ScheduledMaintenance
}

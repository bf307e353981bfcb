/*
 * Lists how announcement text is encoded, with None as zero.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum EApiAnnouncementMessageEncoding
{
    None = 0,
    Text,
    Markdown
}

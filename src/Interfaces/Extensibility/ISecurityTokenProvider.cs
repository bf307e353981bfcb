/*
 * Exposes the current security token, which may be null.
 */
namespace MITERIO.Api.Client.Contracts.Interfaces.Extensibility;

public interface ISecurityTokenProvider
{
    string? SecurityToken { get; }
}

/*
 * Data channel opened with a security token, reporting success as a bool.
 */
namespace MITERIO.Api.Client.Contracts.Interfaces.Channels;

public interface IApiDataChannel : IDisposable
{
    bool IsOpen { get; }
    Task<bool> OpenAsync(string securityToken);
    Task CloseAsync();
}

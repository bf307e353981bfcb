using System.Reflection;

namespace MITERIO.Api.Client.Contracts.Interfaces.Configuration;

/// <summary>
/// Interface for managing API payload registries, including registration and retrieval.
/// </summary>
public interface IApiPayloadRegistryManager
{
    IApiPayloadRegistry Registry { get; }
    void RegisterType(Type type);
    void RegisterAssemblies(IEnumerable<Assembly> assemblies);
    void RegisterAssembly(Assembly assembly);
    void RegisterLoadedAssemblies();
    /// <summary>
    /// Marks the end of registration. Register types and assemblies before calling this.
    /// </summary>
    void RegistrationComplete();
}

using MITERIO.Api.Client.Contracts.Commands.Trading;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Extensions;

namespace MITERIO.Api.Client.Contracts.Extensions;

/// <summary>
/// Extension methods for <see cref="ApiGetVolumeCommand"/>.
/// </summary>
public static class PrepareOrderCommandExtensions
{
        /// <summary>
        /// Sets the provider mask from a list of provider identities.
        /// </summary>
        /// <param name="command">The <see cref="ApiGetVolumeCommand"/> instance.</param>
        /// <param name="enabledProviders">The provider identities to enable.</param>
        /// <returns>The updated <see cref="ApiGetVolumeCommand"/> instance.</returns>
        public static ApiGetVolumeCommand OnlyAt(this ApiGetVolumeCommand command,
                                                 params EProviderIdentity[] enabledProviders)
        {
                // A params array is null only when the caller passes null explicitly; that and an
                // empty array are both rejected.
                if (enabledProviders == null ||
                    enabledProviders.Length ==
                    0)
                {
                        throw new ArgumentException("No providers specified in call to OnlyAt for ApiPlaceOrderCommand.",
                                                    nameof(enabledProviders));
                }

                // Replaces any mask set earlier instead of adding to it.
                command.ProviderMask =
                        enabledProviders.AsMask();

                return command;
        }

        /// <summary>
        /// Sets the provider mask from a provider mask value.
        /// </summary>
        /// <param name="command">The <see cref="ApiGetVolumeCommand"/> instance.</param>
        /// <param name="enabledProviders">The provider mask to use.</param>
        /// <returns>The updated <see cref="ApiGetVolumeCommand"/> instance.</returns>
        public static ApiGetVolumeCommand OnlyAt(this ApiGetVolumeCommand command,
                                                 EProviderIdentityMask enabledProviders)
        {
                // Any value other than None is accepted as given, whatever bits it carries.
                if (enabledProviders == EProviderIdentityMask.None)
                {
                        throw new ArgumentException("No providers specified in call to OnlyAt for ApiPlaceOrderCommand.",
                                                    nameof(enabledProviders));
                }

                // Overwrites the existing mask, as the array overload does.
                command.ProviderMask =
                        enabledProviders;

                return command;
        }
}

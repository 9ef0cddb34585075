// Stand-in for the host (Nop.*): lets the container resolve any ISettings class, loaded for the current store by the setting service.
using System;
using System.Collections.Generic;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using Nop.Core;
using Nop.Core.Configuration;
using Nop.Services.Configuration;

namespace Nop.Web.Framework.Infrastructure
{
    /// <summary>
    /// Setting source
    /// </summary>
    public class SettingsSource : IRegistrationSource
    {
        /// <summary>
        /// Registrations for the service
        /// </summary>
        public IEnumerable<IComponentRegistration> RegistrationsFor(Service service, Func<Service, IEnumerable<ServiceRegistration>> registrationAccessor)
        {
            if (service is IServiceWithType typedService && typeof(ISettings).IsAssignableFrom(typedService.ServiceType)
                && typedService.ServiceType.IsClass && !typedService.ServiceType.IsAbstract)
            {
                var settingsType = typedService.ServiceType;
                yield return RegistrationBuilder
                    .ForDelegate(settingsType, (context, parameters) =>
                        context.Resolve<ISettingService>().LoadSetting(settingsType, context.Resolve<IStoreContext>().CurrentStore?.Id ?? 0))
                    .InstancePerLifetimeScope()
                    .CreateRegistration();
            }
        }

        /// <summary>
        /// Is adapter for individual components
        /// </summary>
        public bool IsAdapterForIndividualComponents => false;
    }
}

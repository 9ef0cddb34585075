/*
 * Registers the plugin's data layer with Autofac. It adds its own object context under a named
 * key, an Entity Framework repository for each of six shipping entity types, and the plugin's
 * service factory and repository implementation. Every EfRepository registration resolves its
 * IDbContext by the same marker name, so all six repositories work through the plugin's context.
 */
using Autofac;
using Autofac.Core;
using QuaroRo.Nop.Core.Factories;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.ZonableShipping.Data;
using QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure.Interfaces;
using QuaroRo.Nop.Plugins.ZonableShipping.Models;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Models;
using QuaroRo.Plugins.ZonableShipping.Interfaces.Repositories;
using Nop.Core.Configuration;
using Nop.Core.Infrastructure;
using Nop.Web.Framework.Infrastructure.Extensions;

namespace QuaroRo.Nop.Plugins.ZonableShipping.Infrastructure
{
    public class DependencyRegistrar : BaseDependencyRegistrar
    {
        public DependencyRegistrar()
        {
        }

        /// <summary>
        /// The platform runs registrars sorted by Order. A later Autofac registration of the same
        /// service replaces an earlier one, so this value decides whose bindings win.
        /// </summary>
        public override int Order => 308;

        public override void Register(ContainerBuilder builder, ITypeFinder typeFinder, NopConfig config)
        {
            // The marker name given here is the only link between this context and the six
            // repositories below. Changing it in one place but not the others leaves their
            // IDbContext parameter unresolvable.
            builder.RegisterPluginDataContext<ZonableShippingObjectContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME);            
            
            // WithParameter hands each repository the named context. Without it, Autofac would
            // inject whatever unnamed IDbContext the container holds.
            builder.RegisterType<global::Nop.Data.EfRepository<ZonableShippingProvider>>()
                .As<global::Nop.Core.Data.IRepository<ZonableShippingProvider>>()
                .WithParameter(ResolvedParameter.ForNamed<global::Nop.Data.IDbContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME));

            builder.RegisterType<global::Nop.Data.EfRepository<ZonableShippingDeliveryDates>>()
                .As<global::Nop.Core.Data.IRepository<ZonableShippingDeliveryDates>>()
                .WithParameter(ResolvedParameter.ForNamed<global::Nop.Data.IDbContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME));

            builder.RegisterType<global::Nop.Data.EfRepository<ZonableShippingWeight>>()
                .As<global::Nop.Core.Data.IRepository<ZonableShippingWeight>>()
                .WithParameter(ResolvedParameter.ForNamed<global::Nop.Data.IDbContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME));

            builder.RegisterType<global::Nop.Data.EfRepository<ZonableShippingZone>>()
                .As<global::Nop.Core.Data.IRepository<ZonableShippingZone>>()
                .WithParameter(ResolvedParameter.ForNamed<global::Nop.Data.IDbContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME));

            builder.RegisterType<global::Nop.Data.EfRepository<ZonableShippingZoneRegion>>()
                .As<global::Nop.Core.Data.IRepository<ZonableShippingZoneRegion>>()
                .WithParameter(ResolvedParameter.ForNamed<global::Nop.Data.IDbContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME));

            builder.RegisterType<global::Nop.Data.EfRepository<ZonableShippingZoneWeightPrice>>()
                .As<global::Nop.Core.Data.IRepository<ZonableShippingZoneWeightPrice>>()
                .WithParameter(ResolvedParameter.ForNamed<global::Nop.Data.IDbContext>(DependencyRegistrarMarkers.ZONABLE_SHIPPING_OBJECT_CONTEXT_NAME));
            
            // Both the factory and the repository use Autofac's default per-dependency lifetime,
            // so each resolution builds a new instance.
            builder.RegisterType<ZonableShippingServiceFactory>()
                .As<IZonableShippingServiceFactory>();

            builder.RegisterType<Implementation.ZonableShippingRepository>()
                .As<IZonableShippingRepository>();
        }
    }
}

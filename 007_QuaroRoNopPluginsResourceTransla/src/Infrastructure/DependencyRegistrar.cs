using Autofac;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.ResourceTranslator.Implementation;
using QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure.Interfaces;
using QuaroRo.Plugins.ResourceTranslator.Interfaces;
using Nop.Core.Configuration;
using Nop.Core.Infrastructure;

namespace QuaroRo.Nop.Plugins.ResourceTranslator.Infrastructure
{
    /// <summary>
    /// Registers the translator's service factory and resource repository with Autofac, after the
    /// shared QuaroRo services of the base registrar.
    /// </summary>
    public class DependencyRegistrar : BaseDependencyRegistrar
    {
        /// <summary>
        /// Registrars run in ascending order of this value.
        /// </summary>
        public override int Order => 260;

        public override void Register(ContainerBuilder builder, ITypeFinder typeFinder, NopConfig config)
        {
            // The base registers the identity convertor that the controller takes.
            base.Register(builder, typeFinder, config);

            // The factory captures the current customer and store, so it lives for one request.
            builder.RegisterType<ResourceTranslatorServiceFactory>()
                .As<IResourceTranslatorServiceFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ResourceTranslatorRepository>()
                .As<IResourceTranslatorRepository>();
        }
    }
}

using Autofac;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.PropertyTranslator.Implementation;
using QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.Interfaces;
using QuaroRo.Plugins.PropertyTranslator.Interfaces;
using Nop.Core.Configuration;
using Nop.Core.Infrastructure;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure
{
    /// <summary>
    /// An instance of the class describes services registrar and dependency resolver.
    /// </summary>
    public class DependencyRegistrar : BaseDependencyRegistrar
    {
        #region Properties

        /// <summary>
        /// Gets an order of dependency registrar initialization.
        /// </summary>
        public override int Order => 240;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Registers services and interfaces.
        /// </summary>
        /// <param name="builder"><seealso cref="ContainerBuilder"/>.</param>
        /// <param name="typeFinder">The instance of type finder interface.</param>
        /// <param name="config">The configuration of system.</param>
        public override void Register(ContainerBuilder builder, ITypeFinder typeFinder, NopConfig config)
        {
            // Each registration uses Autofac's default lifetime, so every resolve of the factory
            // interface yields a new PropertyTranslatorServiceFactory instance.
            builder
                .RegisterType<PropertyTranslatorServiceFactory>()
                .As<IPropertyTranslatorServiceFactory>();

            // The repository is exposed only as the StringPropertyResource-typed interface;
            // resolving the repository interface with any other resource type finds no
            // registration here.
            builder
                .RegisterType<PropertyTranslatorRepository>()
                .As<IPropertyTranslatorRepository<StringPropertyResource>>();
        }

        #endregion Methods
    }
}

/*
 * Adds the core plugin's service factory to the Autofac container after the base registrations
 * run.
 */
using Autofac;
using QuaroRo.Nop.Core.Infrastructure;
using QuaroRo.Nop.Plugins.Core.Infrastructure;
using QuaroRo.Nop.Plugins.Core.Infrastructure.Interfaces;
using Nop.Core.Configuration;
using Nop.Core.Infrastructure;

namespace QuaroRo.Nop.Plugins.Core.Infrastructure
{
    public class DependencyRegistrar : BaseDependencyRegistrar
    {
        #region properties

        /// <summary>
        /// Gets the order of this dependency registrar. 
        /// $Note The order value should be the highest to override other classes (like services, factories etc..)
        /// </summary>
        public override int Order => 1000;


        #endregion

        /// <summary>
        /// Register services and interfaces
        /// </summary>
        /// <param name="builder">Container builder</param>
        /// <param name="typeFinder">Type finder</param>
        /// <param name="config">Nop configuration parameters</param>
        public override void Register(ContainerBuilder builder, ITypeFinder typeFinder, NopConfig config)
        {
            // Base registrations run first, so the factory registered below comes after them.
            base.Register(builder, typeFinder, config);

            // One factory is created per lifetime scope and shared by everything resolved in that
            // scope, such as the plugin constructor that asks for ICorePluginServiceFactory.
            builder.RegisterType<CoreServiceFactory>().As<ICorePluginServiceFactory>().InstancePerLifetimeScope();
        }
    }
}

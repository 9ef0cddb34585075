/*
 * Registers eight shared service implementations against their interfaces in the Autofac container
 * builder. Nop's dependency startup calls it through IDependencyRegistrar. Subclasses must supply
 * Order. They may override Register but should call the base version to keep these registrations.
 */
using Autofac;
using QuaroRo.Nop.Core.Services;
using QuaroRo.Plugins.Core.Base;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Licensing;
using Nop.Core.Configuration;
using Nop.Core.Infrastructure;
using Nop.Core.Infrastructure.DependencyManagement;

namespace QuaroRo.Nop.Core.Infrastructure
{
	/// <summary>Dependency registrar</summary>
	public abstract class BaseDependencyRegistrar : IDependencyRegistrar
	{
		/// <summary>Register services and interfaces</summary>
		/// <param name="builder">Builder</param>
		/// <param name="typeFinder">Type finder</param>
		/// <param name="config">Config</param>
		public virtual void Register(Autofac.ContainerBuilder builder, ITypeFinder typeFinder, NopConfig config)
		{
			// No lifetime is set, so Autofac's default applies and each resolve builds a new
			// instance.
			builder.RegisterType<ProductLicenseLoader>().As<IProductLicenseLoader>();
			builder.RegisterType<ResourceService>().As<IResourceService>();
			// IdentityConvertor is exposed only as the int-closed form of the generic interface,
			// so resolving other type arguments finds nothing here.
			builder.RegisterType<IdentityConvertor>().As<IIdentityConvertor<int>>();
			builder.RegisterType<CacheService>().As<ICacheService>();
			builder.RegisterType<ImageService>().As<IImageService>();
			builder.RegisterType<CustomerActivityService>().As<ICustomerActivityService>();
			builder.RegisterType<LanguageService>().As<ILanguageService>();
			builder.RegisterType<LocalizationService>().As<ILocalizationService>();
		}

		/// <summary>Order of this dependency registrar implementation</summary>
		public abstract int Order { get; }
	}
}

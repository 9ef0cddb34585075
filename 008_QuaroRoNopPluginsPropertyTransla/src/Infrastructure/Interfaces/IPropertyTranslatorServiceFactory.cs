/*
 * Declares a factory contract that joins two service-factory interfaces and adds one method
 * creating a translator service over string property resources.
 */
using QuaroRo.Nop.Core.Interfaces;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.PropertyTranslator;

namespace QuaroRo.Nop.Plugins.PropertyTranslator.Infrastructure.Interfaces
{
	public interface IPropertyTranslatorServiceFactory : ICoreServiceFactory, IServiceFactory
	{
		PropertyTranslatorService<StringPropertyResource> CreatePropertyTranslatorService();
	}
}
